#!/usr/bin/env python3
"""Stand-in for DCON modules on an RS-485 line (a device this machine lacks).

Usage: modules.py DEVICE ADDR=NAME ...
Reads requests from DEVICE, the device end of the serial line stand-in, and answers $AAM (read
the module name) for each address AA (hex) given, with "!AA" and the name, and the checksum when
the request carries one. Any other request, or another address, gets no answer, as on a line where
no module has that address.
"""
import os
import sys
import tty


def checksum(text):
    return "%02X" % (sum(text.encode("ascii")) & 0xFF)


def answer(request, names):
    if len(request) not in (4, 6) or request[0] != "$" or request[3] != "M":
        return None
    if len(request) == 6 and request[4:].upper() != checksum(request[:4]):
        return None
    try:
        address = int(request[1:3], 16)
    except ValueError:
        return None
    if address not in names:
        return None
    reply = "!%02X%s" % (address, names[address])
    return reply + checksum(reply) if len(request) == 6 else reply


def main():
    names = {int(address, 16): name for address, name in (arg.split("=", 1) for arg in sys.argv[2:])}
    fd = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    pending = b""
    while True:
        try:
            data = os.read(fd, 256)
        except OSError:
            break
        if not data:
            break
        pending += data
        while b"\r" in pending:
            request, pending = pending.split(b"\r", 1)
            reply = answer(request.decode("ascii", "replace"), names)
            if reply:
                os.write(fd, reply.encode("ascii") + b"\r")


if __name__ == "__main__":
    main()
