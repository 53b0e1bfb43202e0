#!/bin/sh
# Stand-in for Adobe Reader (the AdobeReaderPath setting) and for the Cube program (the
# CubeSoftwarePath setting): it prints what it was asked to open, then ends.
echo "Reader stand-in: $*"
