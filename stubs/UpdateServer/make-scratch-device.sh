#!/bin/sh
# Makes a scratch device folder for runs of OnlineUpdateService.exe against this server: a
# system.bin with a valid checksum (serial ABC123DEF456), the device's licence files and a user
# folder. Programming a device wipes it, so only folders under /tmp are accepted.
set -e
dir="${1:-/tmp/ous-device}"
case "$dir" in
  /tmp/?*) ;;
  *) echo "the device folder must be under /tmp" >&2; exit 2 ;;
esac
rm -rf "$dir"
mkdir -p "$dir/USERDATA"
python3 - "$dir" <<'PY'
import sys
d = sys.argv[1]
b = bytearray(100)
b[0:6] = b'SYSBIN'
b[6:18] = b'ABC123DEF456'
s = sum(b[:98]) & 0xffff
b[98], b[99] = s >> 8, s & 0xff
open(d + '/system.bin', 'wb').write(b)
open(d + '/Product.CFG', 'w').write('device licence (as shipped)\n')
open(d + '/Build.CFG', 'w').write('BUILD=5.2.0\n')
open(d + '/USERDATA/mydata.txt', 'w').write('user data\n')
PY
echo "$dir"
