#!/bin/bash
# Starts the site as root: installs the missing Debian packages, builds, prepares PostgreSQL and the mail
# stand-in, and serves http://127.0.0.1:8080/ through fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
site=$PWD/src/MarriageHall
packages="mono-devel mono-fastcgi-server4 nginx-light libmono-system-web-mvc3.0-cil libmono-system-web-razor2.0-cil
 libmono-system-web-webpages2.0-cil libmono-system-web-webpages-razor2.0-cil libmono-system-web-http-webhost4.0-cil
 libmono-microsoft-web-infrastructure1.0-cil python3-aiosmtpd ca-certificates-mono openssl curl"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build "$site" -nologo -v q

pg_ctlcluster 15 main start 2>/dev/null || true
q() { runuser -u postgres -- psql -tAc "$1"; }
[ "$(q "SELECT 1 FROM pg_roles WHERE rolname = 'marriagehall'")" = 1 ] || q "CREATE ROLE marriagehall LOGIN PASSWORD 'marriagehall'"
if [ "$(q "SELECT 1 FROM pg_database WHERE datname = 'marriagehall'")" != 1 ]; then
    q "CREATE DATABASE marriagehall OWNER marriagehall"
    PGPASSWORD=marriagehall psql -q -h 127.0.0.1 -U marriagehall marriagehall -f "$site/App_Data/schema.sql"
fi

# The mail stand-in: smtp.gmail.com points here, with a certificate that the system trusts.
grep -q ' smtp.gmail.com$' /etc/hosts || echo "127.0.0.1 smtp.gmail.com" >> /etc/hosts
mkdir -p /etc/marriagehall
if [ ! -f /etc/marriagehall/smtp.key ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=smtp.gmail.com -addext subjectAltName=DNS:smtp.gmail.com \
        -keyout /etc/marriagehall/smtp.key -out /usr/local/share/ca-certificates/marriagehall-smtp.crt
    update-ca-certificates
fi
pkill -f stubs/smtp_server.py && sleep 1 || true
setsid /usr/bin/python3 stubs/smtp_server.py /usr/local/share/ca-certificates/marriagehall-smtp.crt /etc/marriagehall/smtp.key \
    /var/mail/marriagehall > /tmp/marriagehall-smtp.log 2>&1 < /dev/null &

pkill -f fastcgi-mono-server4 && sleep 1 || true
nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null || true
setsid fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 > /tmp/marriagehall-mono.log 2>&1 < /dev/null &
nginx -p "$PWD/" -c nginx.conf
for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && echo "Serving http://127.0.0.1:8080/" && exit 0
    sleep 2
done
echo "The site did not answer; see /tmp/marriagehall-mono.log" >&2
exit 1
