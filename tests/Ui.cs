using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinTEG_V3.Tests
{
	// Drives the program's windows as a user would: click buttons, answer the modal windows.
	public class Ui : IDisposable
	{
		public Ui()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
		}

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T) parent.Controls.Find(name, true)[0];
		}

		public static void Click(Control parent, string button)
		{
			Find<Button>(parent, button).PerformClick();
		}

		// The text of a MessageBox, as Mono's Windows Forms keeps it.
		public static string Message(Form box)
		{
			return (string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		// Each action answers, in turn, the modal window on top (a dialog or a MessageBox).
		public static void Answer(params Action<Form>[] actions)
		{
			var queue = new Queue<Action<Form>>(actions);
			Form previous = null;
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (top == null || top == previous) return;
				previous = top;
				if (queue.Count == 1) timer.Stop();
				Action<Form> act = queue.Dequeue();
				top.BeginInvoke((Action) (() => act(top)));  // out of Tick, so the timer goes on in a nested modal loop
			};
			timer.Start();
		}
	}
}
