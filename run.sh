#!/bin/sh
# 启动脚本转换：./run.sh FOLDER（FOLDER 为被测应用的脚本目录，如 APP/Script）
set -e
cd "$(dirname "$0")"
dotnet build src/ConvertScript.csproj -v q -nologo
# adb 与手机的替身放在程序查找 adb 的位置
mkdir -p src/bin/Debug/net48/Utility/adb
cp stubs/adb/adb src/bin/Debug/net48/Utility/adb/adb.exe
exec mono src/bin/Debug/net48/ConvertScript.exe "$@"
