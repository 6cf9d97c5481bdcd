#!/usr/bin/env bash
# Machine setting for the replacement servers (stubs/): run as root by the start script and .ci/run; idempotent.
# Needs Debian packages: openssl ca-certificates   (apt-get install -y openssl ca-certificates)
# - /etc/hosts: service.example, filetransfer.example and smtp.mail.example point at 127.0.0.1, so the app's host names
#   stay as they are in the code.
# - A small local CA (trusted by this machine) and a certificate for the three host names signed by it, made once and kept
#   in the state folder (first argument, default /var/lib/sytevex-stubs); the servers' smtp.pfx (empty password) lies there.
# - The CA's (empty) revocation list ca.crl (DER) beside them. MailKit checks revocation by default and .NET on Linux
#   rejects a certificate whose CRL it cannot get, so the server certificate names a CRL distribution point,
#   http://smtp.mail.example:8587/ca.crl, which stubs/MailServer serves (--crl, --crl-port).
# Prints the path of the .pfx on stdout; everything else goes to stderr.
set -euo pipefail

STATE="${1:-/var/lib/sytevex-stubs}"
HOSTS_NAMES="service.example filetransfer.example smtp.mail.example"
SMTP_NAME="smtp.mail.example"
CRL_URL="http://$SMTP_NAME:8587/ca.crl"
CA_INSTALLED=/usr/local/share/ca-certificates/sytevex-stubs-ca.crt

[ "$(id -u)" -eq 0 ] || { echo "machine-setup.sh: must run as root" >&2; exit 1; }
command -v openssl >/dev/null && command -v update-ca-certificates >/dev/null \
  || { echo "machine-setup.sh: needs: apt-get install -y openssl ca-certificates" >&2; exit 1; }

# (a) host names -> 127.0.0.1 (appended, not rewritten: /etc/hosts may be a bind mount)
for name in $HOSTS_NAMES; do
  if ! grep -Eq "^[[:space:]]*127\.0\.0\.1([[:space:]].*)?[[:space:]]${name//./\\.}([[:space:]]|$)" /etc/hosts; then
    echo "127.0.0.1 $name" >> /etc/hosts
    echo "machine-setup.sh: /etc/hosts += 127.0.0.1 $name" >&2
  fi
done

# (b) local CA + server certificate, made once (and again if missing or about to expire)
mkdir -p "$STATE"
chmod 700 "$STATE"
cd "$STATE"
if [ ! -s ca.crt ] || [ ! -s ca.key ] || ! openssl x509 -in ca.crt -noout -checkend 86400 >/dev/null 2>&1; then
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 \
    -keyout ca.key -out ca.crt -subj "/O=syteVex stubs/CN=syteVex stubs local CA $(date -u +%Y%m%d%H%M%S)-$RANDOM" \
    -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
  rm -f smtp.crt smtp.pfx ca.crl
  echo "machine-setup.sh: made local CA $STATE/ca.crt" >&2
fi
if [ ! -s smtp.crt ] || [ ! -s smtp.key ] || [ ! -s smtp.pfx ] \
   || ! openssl x509 -in smtp.crt -noout -checkend 86400 >/dev/null 2>&1 \
   || ! openssl verify -CAfile ca.crt smtp.crt >/dev/null 2>&1 \
   || ! openssl x509 -in smtp.crt -noout -ext crlDistributionPoints 2>/dev/null | grep -qF "$CRL_URL" \
   || ! openssl x509 -in smtp.crt -noout -ext subjectAltName 2>/dev/null | grep -qF "DNS:filetransfer.example"; then
  openssl req -new -newkey rsa:2048 -nodes -sha256 \
    -keyout smtp.key -out smtp.csr -subj "/CN=$SMTP_NAME" 2>/dev/null
  cat > smtp.ext <<EXT
basicConstraints=critical,CA:FALSE
keyUsage=critical,digitalSignature,keyEncipherment
extendedKeyUsage=serverAuth
subjectAltName=$(printf 'DNS:%s,' $HOSTS_NAMES | sed 's/,$//')
crlDistributionPoints=URI:$CRL_URL
EXT
  openssl x509 -req -in smtp.csr -CA ca.crt -CAkey ca.key -CAcreateserial \
    -days 825 -sha256 -extfile smtp.ext -out smtp.crt 2>/dev/null
  openssl pkcs12 -export -inkey smtp.key -in smtp.crt -certfile ca.crt \
    -name "$SMTP_NAME" -passout pass: -out smtp.pfx
  rm -f smtp.csr smtp.ext
  echo "machine-setup.sh: made certificate for $HOSTS_NAMES in $STATE/smtp.pfx" >&2
fi
chmod 600 ca.key smtp.key smtp.pfx

# the CA's CRL (nothing revoked), made again when missing, not the current CA's, or due within 30 days
if [ ! -s ca.crl ] || ! openssl crl -inform DER -in ca.crl -noout -CAfile ca.crt >/dev/null 2>&1 \
   || [ "$(date -u -d "$(openssl crl -inform DER -in ca.crl -noout -nextupdate | cut -d= -f2)" +%s)" -lt "$(( $(date -u +%s) + 30*86400 ))" ]; then
  mkdir -p ca-db
  touch ca-db/index.txt
  [ -s ca-db/crlnumber ] || echo 1000 > ca-db/crlnumber
  cat > ca-db/ca.cnf <<CNF
[ ca ]
default_ca = local_ca
[ local_ca ]
database = $STATE/ca-db/index.txt
crlnumber = $STATE/ca-db/crlnumber
certificate = $STATE/ca.crt
private_key = $STATE/ca.key
default_md = sha256
default_crl_days = 825
CNF
  openssl ca -config ca-db/ca.cnf -gencrl -out ca-crl.pem 2>/dev/null
  openssl crl -in ca-crl.pem -outform DER -out ca.crl
  rm -f ca-crl.pem
  echo "machine-setup.sh: made CRL $STATE/ca.crl" >&2
fi

# trust the CA on this machine (copied and registered only when it changed)
if ! cmp -s ca.crt "$CA_INSTALLED"; then
  mkdir -p "$(dirname "$CA_INSTALLED")"
  cp ca.crt "$CA_INSTALLED"
  chmod 644 "$CA_INSTALLED"
  update-ca-certificates --fresh >&2   # --fresh: a replaced CA under the same file name gets its hash link too
elif ! openssl verify -CApath /etc/ssl/certs ca.crt >/dev/null 2>&1; then
  update-ca-certificates >&2
fi

echo "$STATE/smtp.pfx"
