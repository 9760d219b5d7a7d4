<!-- Stand-in for the ad server: a blank placeholder page for DeclarationRevenus's right panel. -->
<html><body></body></html>
