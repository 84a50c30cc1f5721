#!/bin/sh
# Stand-in for Updater.exe, the program that downloads and installs a new version: it only
# says that it ran.
echo "Updater stand-in: started; no update is downloaded here."
