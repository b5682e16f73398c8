#!/bin/sh
# Starts a local POP3S test server (Debian dovecot) on 127.0.0.1 with one account whose inbox
# holds the mails in tests/ZALNODOR.Tests/mail. Run as root. Running it again refills the inbox
# and restarts the server.
#   server: localhost  port: $ZALNODOR_POP3S_PORT (default 10995)
#   account: checker  password: checkerpass
# The port is printed and written to $ZALNODOR_POP3S_DIR/port (default /tmp/zalnodor-pop3s/port).
# It also puts an alias, pop3.zalnodor.test, in /etc/hosts whose canonical name differs
# (zalnodor-mail.test); the certificate names localhost and the alias, not the canonical name.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
MAILS=${ZALNODOR_TEST_MAILS:-$HERE/../../tests/ZALNODOR.Tests/mail}
W=${ZALNODOR_POP3S_DIR:-/tmp/zalnodor-pop3s}
PORT=${ZALNODOR_POP3S_PORT:-10995}
USER_NAME=checker
USER_PASS=checkerpass

# packages
MISSING=""
[ -x /usr/lib/dovecot/pop3 ] || MISSING="$MISSING dovecot-pop3d"
command -v openssl >/dev/null || MISSING="$MISSING openssl"
dpkg -s ca-certificates-mono >/dev/null 2>&1 || MISSING="$MISSING ca-certificates-mono"
if [ -n "$MISSING" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $MISSING >/dev/null
fi

# stop a server started earlier from this folder
if [ -f "$W/dovecot.conf" ] && [ -f "$W/run/master.pid" ]; then
    dovecot -c "$W/dovecot.conf" stop 2>/dev/null || true
    for i in 1 2 3 4 5 6 7 8 9 10; do [ -f "$W/run/master.pid" ] || break; sleep 0.5; done
fi
mkdir -p "$W"
chmod 755 "$W"

# local CA and a certificate for localhost; the CA goes into the system (and Mono) trust
CA_SYS=/usr/local/share/ca-certificates/zalnodor-test-ca.crt
ALIAS=pop3.zalnodor.test
grep -q " $ALIAS" /etc/hosts || echo "127.0.0.1 zalnodor-mail.test $ALIAS" >> /etc/hosts
if [ ! -f "$W/ca.crt" ] || ! cmp -s "$W/ca.crt" "$CA_SYS" || ! grep -q "$ALIAS" "$W/ext.cnf"; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=ZALNODOR test CA" \
        -keyout "$W/ca.key" -out "$W/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" \
        -keyout "$W/server.key" -out "$W/server.csr" 2>/dev/null
    printf 'subjectAltName=DNS:localhost,DNS:%s,IP:127.0.0.1\nextendedKeyUsage=serverAuth\n' "$ALIAS" > "$W/ext.cnf"
    openssl x509 -req -in "$W/server.csr" -CA "$W/ca.crt" -CAkey "$W/ca.key" -CAcreateserial \
        -days 3650 -extfile "$W/ext.cnf" -out "$W/server.crt" 2>/dev/null
    cp "$W/ca.crt" "$CA_SYS"
    update-ca-certificates >/dev/null 2>&1
    cert-sync "$CA_SYS" >/dev/null 2>&1 || true
fi

# account and inbox (mbox), owned by mail:mail since dovecot refuses uid 0
printf '%s:{PLAIN}%s\n' "$USER_NAME" "$USER_PASS" > "$W/users"
rm -rf "$W/home"
mkdir -p "$W/home/$USER_NAME/mail" "$W/run" "$W/state"
INBOX="$W/home/$USER_NAME/inbox"
: > "$INBOX"
for f in "$MAILS"/*.eml; do
    printf 'From zalnodor@localhost Thu Jan  1 00:00:00 2025\n' >> "$INBOX"
    sed 's/\r$//; s/^From />From /' "$f" >> "$INBOX"
    printf '\n' >> "$INBOX"
done
chown -R mail:mail "$W/home"

cat > "$W/dovecot.conf" <<EOF
base_dir = $W/run
state_dir = $W/state
log_path = $W/dovecot.log
protocols = pop3
listen = 127.0.0.1
ssl = yes
ssl_cert = <$W/server.crt
ssl_key = <$W/server.key
auth_mechanisms = plain login
auth_failure_delay = 0
login_trusted_networks = 127.0.0.0/8
first_valid_uid = 8
mail_location = mbox:~/mail:INBOX=~/inbox
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN $W/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$W/home/%u
}
service pop3-login {
  chroot =
  inet_listener pop3 {
    port = 0
  }
  inet_listener pop3s {
    port = $PORT
    ssl = yes
  }
}
service anvil {
  chroot =
}
service stats {
  chroot =
}
EOF

dovecot -c "$W/dovecot.conf"
echo "$PORT" > "$W/port"
echo "POP3S test server: localhost port $PORT account $USER_NAME password $USER_PASS"
