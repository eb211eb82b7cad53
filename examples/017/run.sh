#!/usr/bin/env bash
# Part 017's installers on a machine that stands in for one with Visual Studio .NET 2002 (7.0) and
# 2003 (7.1) and the Delphi IDE (BDS 3.0) installed.
#   run.sh install    makes the machine afresh, installs, shows what was written
#   run.sh uninstall  uninstalls, shows what is left
# Everything it writes stays under examples/017/out: Mono's registry (MONO_REGISTRY_PATH for the
# machine, HOME for the current user), the Visual Studio folders, the setup log, temp files.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dll=$(cd "$here/../../DevExpress/Xpo/Installers/bin/Release/net48" && pwd)/Part017.dll
out=$here/out
export MONO_REGISTRY_PATH=$out/registry HOME=$out/home TMPDIR=$out/tmp MONO_IOMAP=all

if [ "${1:-}" = install ]; then
	rm -rf "$out"
	mkdir -p "$out/setup" "$out/tmp" "$out/home"
	mcs -nologo -r:System.Configuration.Install -out:"$out/installutil.exe" "$here/../../stubs/InstallUtil/installutil.cs"
	# The product's install root key, as the installer's code names it.
	rootkey=$(strings -el "$dll" | grep -m1 ' Inc\.NET$')
	keys="var hklm = Microsoft.Win32.Registry.LocalMachine;"
	for version in 7.0 7.1; do
		for project in CSharp:FAE04EC0-301F-11d3-BF4B-00C04F79EFBC VB:F184B08F-C81C-45f6-A57F-5ABD9991F28F \
			JSharp:E6FDF86B-F3D1-11D4-8576-0002A516ECE8 VC:8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942; do
			dir=$out/VS$version/${project%%:*}
			mkdir -p "$dir/ProjectItems" "$dir/Wizards"
			keys+=" using(var k = hklm.CreateSubKey(@\"Software\\Microsoft\\VisualStudio\\$version\\Projects\\{${project#*:}}\")) {"
			keys+=" k.SetValue(\"ItemTemplatesDir\", \"$dir/ProjectItems\"); k.SetValue(\"WizardsTemplatesDir\", \"$dir/Wizards\"); }"
		done
	done
	keys+=" Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(\"VisualStudio.DTE.7\");"
	keys+=" Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(\"VisualStudio.DTE.7.1\");"
	keys+=" hklm.CreateSubKey(@\"$rootkey\").SetValue(\"RootDir\", \"$out/product\");"
	keys+=" Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"Software\\Borland\\BDS\\3.0\\Known IDE Assemblies\");"
	keys+=" Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"Software\\Borland\\BDS\\3.0\\AssemblyFolders\");"
	csharp -e "$keys" >/dev/null
	mono "$out/installutil.exe" "/SetupFolder=$out/setup" /LogtoConsole=true "$dll"
elif [ "${1:-}" = uninstall ]; then
	mono "$out/installutil.exe" /u "/SetupFolder=$out/setup" /LogtoConsole=true "$dll"
else
	sed -n '2,7p' "$0"; exit 1
fi

echo; echo "== Files under the Visual Studio folders"
(cd "$out" && find VS7.0 VS7.1 -type f | sort)
for f in "$out/VS7.1/CSharp/ProjectItems/CSharpAddXtraReportWiz.vsz" "$out/VS7.1/CSharp/ProjectItems/LocalProjectItems/XtraReports.vsdir" \
	"$out/VS7.1/VC/Wizards/VCAddXtraReportWiz/Templates/1033/Templates.inf"; do
	[ -f "$f" ] && { echo; echo "== ${f#$out/}"; cat "$f"; }
done
echo; echo "== Current user's BDS 3.0 keys"
cd "$out/home/.mono/registry/CurrentUser/software/borland/bds/3.0" && find . -type d | sort | while read -r key; do
	echo "$key"; [ -f "$key/values.xml" ] && cat "$key/values.xml"; done
echo; echo "== Setup log: $(ls "$out/setup")"; wc -l "$out/setup/"*
