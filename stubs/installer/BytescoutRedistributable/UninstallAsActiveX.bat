#!/bin/sh
# Stand-in for the Bytescout redistributable's UninstallAsActiveX.bat, which unregisters an
# ActiveX control on Windows. It unregisters nothing: it records in UninstallAsActiveX.log, in the
# folder it is started from, that it ran.
echo "UninstallAsActiveX.bat ran" >> UninstallAsActiveX.log
