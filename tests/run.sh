#!/usr/bin/env bash
# 両プログラムとテストをビルドし、テストを Mono の xunit.console で実行する。
# 最後に "N passed, N failed" を出力する。
set -u
cd "$(dirname "$0")/.."
# 設定ファイル (ApplicationData) はテスト用の一時フォルダに置く
export XDG_CONFIG_HOME=$(mktemp -d)
dotnet build LinkClientAgent.sln -c Release -nologo -v q || exit 1
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe)
xml=$(mktemp)
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -xml "$xml"
rc=$?
python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
except Exception:
    print("0 passed, 1 failed")
PY
exit $rc
