#!/bin/sh
# Stand-in for Canon's imagePROGRAF Direct Print & Share (not the product): it drives no printer;
# it says which file it was handed and its size.
echo "imagePROGRAF Direct Print & Share (stand-in): $1, $(stat -c %s "$1") bytes"
