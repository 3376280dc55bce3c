#!/usr/bin/env bash
# Stand-in for what the installers of AutoCAD 2009 and of imagePROGRAF Direct Print & Share
# (and the latter's settings) write to the registry, written as Mono keeps its registry:
# CurrentUser under $HOME/.mono/registry, LocalMachine under $MONO_REGISTRY_PATH.
# Usage: register.sh <AutoCAD's locale id, e.g. 411> [folder where Direct Print & Share takes AutoCAD's data]
set -euo pipefail
hkcu=$HOME/.mono/registry/CurrentUser/software
hklm=${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software
curver=ACAD-7001:$1

# setval <root> <key> <value name> <value>: a key is a folder (its name in lower case) with values.xml
setval() {
  local dir
  dir=$1/$(printf '%s' "$2" | tr 'A-Z\\' 'a-z/')
  mkdir -p "$dir"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$3" "$4" > "$dir/values.xml"
}

setval "$hkcu" 'Autodesk\AutoCAD\R17.2' CurVer "$curver"
setval "$hklm" 'Autodesk\Hardcopy' "Autodesk\\AutoCAD\\R17.2\\$curver" ''
setval "$hklm" "Autodesk\\AutoCAD\\R17.2\\$curver" LocaleID "$1"
setval "$hklm" 'Canon\imagePROGRAF Direct Print & Share\Installation' ExePath "$(cd "$(dirname "$0")" && pwd)/DirectPrintAndShare.sh"
if [ $# -gt 1 ]; then
  setval "$hkcu" 'Canon\imagePROGRAF Direct Print & Share\Settings' AutoCadDataFolder "$2"
fi
