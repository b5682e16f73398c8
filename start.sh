#!/bin/bash
# ビルドしてプログラムを起動する。機器の代役 (疑似端末) を開けるよう stubs/bin/ptyioctl.so を読み込ませる
set -e
cd "$(dirname "$0")"
dotnet build ZALNODOR.csproj -v q
sh stubs/checker.sh
LD_PRELOAD="$PWD/stubs/bin/ptyioctl.so" exec mono bin/Debug/ZALNODOR.exe
