#!/usr/bin/env bash
# STAND-IN set-up, not part of the real data service: gives the stand-in of stubs/SvcWcfBddScene4 a self-signed
# certificate for localhost on each port given (8085 by default), where Mono's HttpListener looks for it, and has
# Mono trust it for this user, so that the client reaches the stand-in over HTTPS. Needs openssl and cert-sync.
set -euo pipefail
dir="${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener"
mkdir -p "$dir"
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
for port in "${@:-8085}"; do
  if [ ! -f "$dir/$port.cer" ] || [ ! -f "$dir/$port.pvk" ]; then
    # A subject of its own for each port: Mono finds a trusted issuer by its subject, so two certificates
    # with one subject would leave only one port trusted.
    openssl req -x509 -newkey rsa:2048 -nodes -subj "/CN=localhost/OU=SvcWcfBddScene4 stand-in $port" -addext subjectAltName=DNS:localhost -days 3650 \
      -keyout "$tmp/key.pem" -out "$tmp/cert.pem" 2>/dev/null
    openssl x509 -in "$tmp/cert.pem" -outform DER -out "$dir/$port.cer"
    openssl rsa -in "$tmp/key.pem" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
    chmod 600 "$dir/$port.pvk"
  fi
  openssl x509 -inform DER -in "$dir/$port.cer" -out "$tmp/cert.pem"
  cert-sync --quiet --user "$tmp/cert.pem"
done
