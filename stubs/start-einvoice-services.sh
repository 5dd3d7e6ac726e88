#!/bin/bash
# Starts the stand-in of the e-invoice network service and the invoice-issuer lookup service
# (stubs/einvoice_services.py) on this machine, unless it already answers. Port: EINVOICE_STUB_PORT (18181).
cd "$(dirname "$0")/.."
PORT="${EINVOICE_STUB_PORT:-18181}"
if curl -s -o /dev/null "http://localhost:${PORT}/nta/1/num?number=T0000000000000" 2>/dev/null; then
  exit 0
fi
nohup python3 stubs/einvoice_services.py "$PORT" > /tmp/einvoice-services.log 2>&1 &
echo $! > /tmp/einvoice-services.pid
for i in $(seq 1 20); do
  curl -s -o /dev/null "http://localhost:${PORT}/nta/1/num?number=T0000000000000" 2>/dev/null && exit 0
  sleep 0.2
done
echo "einvoice stand-in did not start" >&2
exit 1
