#!/bin/sh
# 启动脚本转换：./run.sh FOLDER（FOLDER 为被测应用的脚本目录，如 APP/Script）
set -e
cd "$(dirname "$0")"
dotnet build src/ConvertScript.csproj -v q -nologo
exec mono src/bin/Debug/net48/ConvertScript.exe "$@"
