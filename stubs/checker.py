#!/usr/bin/env python3
# Stands in for the breath-alcohol checker on the serial port (the device side of the protocol
# that AlcoholCheckerDevice and ComPort speak). Reads commands on stdin, answers on stdout:
#   "D"  -> "D0", each record of RECORD_FILE (one a line, sent as written), "DZ"; each line ends with CR
#   "I"  -> ID mode: each "I" + 8-digit ID registers that ID, "IZ" ends the mode
# Registered IDs go to stderr and, if given, are appended to ID_FILE (one a line).
# Usage: checker.py RECORD_FILE [ID_FILE]   (joined to a pseudo-terminal by checker.sh)
import os
import sys

records = [l.rstrip("\r\n") for l in open(sys.argv[1], encoding="ascii") if l.strip()]
id_file = sys.argv[2] if len(sys.argv) > 2 else None


def register(measurer_id):
    print("ID registered: " + measurer_id, file=sys.stderr, flush=True)
    if id_file:
        with open(id_file, "a") as f:
            f.write(measurer_id + "\n")


buf = ""
id_mode = False
while True:
    data = os.read(0, 1024)
    if not data:
        break
    buf += data.decode("ascii", "replace")
    while buf:
        if buf[0] in "\r\n":
            buf = buf[1:]
        elif not id_mode and buf[0] == "D":
            os.write(1, "".join(l + "\r" for l in ["D0"] + records + ["DZ"]).encode("ascii"))
            buf = buf[1:]
        elif not id_mode and buf[0] == "I":
            id_mode = True
            buf = buf[1:]
        elif id_mode and buf.startswith("IZ"):
            id_mode = False
            buf = buf[2:]
        elif id_mode and buf[0] == "I":
            if len(buf) < 9:
                break  # the rest of the ID is still on its way
            register(buf[1:9])
            buf = buf[9:]
        else:
            buf = buf[1:]
