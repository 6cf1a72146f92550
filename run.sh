#!/bin/sh
# 启动脚本转换：./run.sh FOLDER（FOLDER 为被测应用的脚本目录，如 APP/Script）
set -e
dir="$(dirname "$0")"
dotnet build "$dir/src/ConvertScript.csproj" -v q -nologo
# adb 与手机的替身放在程序查找 adb 的位置
mkdir -p "$dir/src/bin/Debug/net48/Utility/adb"
cp "$dir/stubs/adb/adb" "$dir/src/bin/Debug/net48/Utility/adb/adb.exe"
exec mono "$dir/src/bin/Debug/net48/ConvertScript.exe" "$@"
