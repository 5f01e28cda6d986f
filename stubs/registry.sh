#!/usr/bin/env bash
# Stand-in for the Windows registry keys that ConnectionWizardForm reads: Mono keeps its registry
# in folders (MONO_REGISTRY_PATH, else /etc/mono/registry). This creates HKCR\CLSID, empty since
# Linux has no OLE DB providers, and HKLM\SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers with one value
# "Installed" per driver that unixODBC has installed (odbcinst -q -d).
set -e
registry="${MONO_REGISTRY_PATH:-/etc/mono/registry}"
mkdir -p "$registry/ClassesRoot/clsid"
drivers="$registry/LocalMachine/software/odbc/odbcinst.ini/odbc drivers"
mkdir -p "$drivers"
{
    echo "<values>"
    odbcinst -q -d 2>/dev/null | sed -n 's/^\[\(.*\)\]$/<value name="\1" type="string">Installed<\/value>/p' || true
    echo "</values>"
} > "$drivers/values.xml"
