#!/bin/sh
# Builds the editor, starts the stand-ins in stubs/ and runs the editor under Mono:  ./run.sh
# Builds and runs the tests with the same stand-ins:                                 ./run.sh test
# OFFER_VERSION=9.0.0.0 ./run.sh lets the update server stand-in offer that version.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)

PACKAGES="mono-complete libgdiplus xvfb fonts-ipafont-gothic x11-utils openjdk-17-jdk-headless gcc libx11-dev libxres-dev openssl python3 procps"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
    $SUDO apt-get update && $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $PACKAGES
fi

if [ "$1" = test ]; then
    dotnet build tests/CannotCopyPasteJavaEditor.Tests
    OUT=$ROOT/tests/CannotCopyPasteJavaEditor.Tests/bin/Debug/net48
else
    dotnet build src/CannotCopyPasteJavaEditor
    OUT=$ROOT/src/CannotCopyPasteJavaEditor/bin/Debug/net48
fi

# The bundled JDK and user32.dll, beside the exe.
ln -sfn "$ROOT/stubs/jdk-25.0.1" "$OUT/jdk-25.0.1"
gcc -shared -fPIC -O2 -o "$OUT/libuser32.so" stubs/user32.c -lX11 -lXRes

# The school's web server and the update server, reached as a proxy; a certificate for updates.example.
CERT=$ROOT/.stub-cert
if ! openssl x509 -checkend 86400 -noout -in "$CERT/cert.pem" >/dev/null 2>&1; then
    mkdir -p "$CERT"
    # A subject of its own each time: cert-sync files certificates by subject and drops the older one.
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=updates.example/OU=stand-in $(date +%s)" \
        -addext subjectAltName=DNS:updates.example -keyout "$CERT/key.pem" -out "$CERT/cert.pem" 2>/dev/null
fi
cert-sync --quiet --user "$CERT/cert.pem"
rm -rf "$OUT/stub-www" "$OUT/stub-port" "$OUT/stub-display"
if [ -n "$OFFER_VERSION" ]; then
    mkdir -p "$OUT/stub-www/updates.example/tools/PK1_JavaEditor"
    echo "$OFFER_VERSION" > "$OUT/stub-www/updates.example/tools/PK1_JavaEditor/version.txt"
fi
python3 stubs/server.py "$CERT/cert.pem" "$CERT/key.pem" "$OUT/stub-www" stubs/www > "$OUT/stub-port" &
SERVER=$!
XVFB=
trap 'kill $SERVER $XVFB 2>/dev/null' EXIT
while [ ! -s "$OUT/stub-port" ]; do sleep 0.1; done
export http_proxy=http://127.0.0.1:$(cat "$OUT/stub-port")
export https_proxy=$http_proxy STUB_WWW=$OUT/stub-www

if [ -z "$DISPLAY" ]; then
    Xvfb -displayfd 3 -screen 0 1600x1000x24 3>"$OUT/stub-display" >/dev/null 2>&1 &
    XVFB=$!
    while [ ! -s "$OUT/stub-display" ]; do sleep 0.1; done
    export DISPLAY=:$(cat "$OUT/stub-display")
    echo "Xvfb started on DISPLAY=$DISPLAY"
fi
export FONTCONFIG_FILE=$ROOT/stubs/fonts.conf PATH=$ROOT/stubs:$PATH

if [ "$1" = test ]; then
    LD_LIBRARY_PATH=$OUT dotnet test tests/CannotCopyPasteJavaEditor.Tests --no-build
else
    cd "$OUT"
    mono "$OUT/CannotCopyPasteJavaEditor.exe" || true
    # Reset (Application.Restart) starts the exe again: keep the stand-ins while it runs.
    while pgrep -f "$OUT/CannotCopyPasteJavaEditor.exe" >/dev/null; do sleep 1; done
fi
