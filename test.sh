#!/bin/bash
# 依存パッケージを入れ、ビルドし、テスト用のメールサーバと機器の代役の準備をして Xvfb の下でテストを実行する (root で実行)
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q --no-install-recommends mono-complete ca-certificates-mono xvfb xauth socat gcc libc6-dev \
    libsqlite3-0 dovecot-pop3d openssl fonts-ipafont-gothic
dotnet build tests/ZALNODOR.Tests -v q
sh stubs/checker.sh
sh stubs/mail/start-pop3s.sh
LD_PRELOAD="$PWD/stubs/bin/ptyioctl.so" xvfb-run -a dotnet test tests/ZALNODOR.Tests --no-build
