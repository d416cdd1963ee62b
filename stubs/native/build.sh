#!/bin/sh
# Builds the native stand-in (corestub.c) into the two library names the cores import on Linux.
set -e
out=${1:-$(dirname "$0")/bin}
mkdir -p "$out"
cc -shared -fPIC -O1 -Wall -o "$out/libcydavik.so.22.0" "$(dirname "$0")/corestub.c"
cp "$out/libcydavik.so.22.0" "$out/libtorbelor.so.26.0"
