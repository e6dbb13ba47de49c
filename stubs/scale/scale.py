#!/usr/bin/env python3
"""Stand-in for a weighing scale on a serial line, for trying MelviDex where there is no scale.

It opens a pseudo-terminal, prints the path to give as the port name in the program's connection
settings, and answers the program from a mass in kilograms: P1P4 (display on ENQ, tare "T", zero
"B") or Modbus RTU as device 1 (function 9: description, function 51: display).

    python3 stubs/scale/scale.py p1p4|modbus [mass]

On standard input, a number sets a new mass; any other line is a print: P1P4 sends one 7-byte
frame unasked, Modbus marks the next display reply with 'M'. Mono needs ptyioctl.c beside this
file preloaded to open the port (see the README)."""
import os
import select
import sys
import tty

STX, ETX, ENQ = 0x02, 0x03, 0x05
ZERO, GROSS, NET, MINUS, STABLE = 1, 2, 4, 16, 32


def crc16(data):
    """Modbus CRC-16: from 0xFFFF, polynomial 0xA001 taken from the low bit."""
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def modbus_frame(body):
    crc = crc16(body)
    return bytes(body) + bytes([crc & 0xFF, crc >> 8])


class Scale:
    def __init__(self, mass):
        self.mass = mass
        self.zero = 0.0
        self.tare = None
        self.printed = False
        self.line = b''

    def value(self):
        gross = self.mass - self.zero
        return gross if self.tare is None else gross - self.tare

    def flags(self):
        v = round(self.value(), 3)
        return (STABLE | (ZERO if v == 0 else 0) | (MINUS if v < 0 else 0)
                | (GROSS if self.tare is None else NET))

    def p1p4_display(self, with_flags):
        """Six digits, most significant first, then the point's position from the right."""
        grams = round(abs(self.value()) * 1000)
        body = (b'%06d3' % grams) if grams <= 999999 else b'NNNNNNN'
        if with_flags:
            body += bytes([0x40 | self.flags()])  # 0x40 keeps the byte off STX and ETX
        return bytes([STX]) + body + bytes([ETX])

    def modbus_display(self):
        v = self.value()
        body = b'%8.3f' % abs(v) + b'kg ' + (b'M' if self.printed else b' ') + bytes([self.flags()])
        self.printed = False
        return body.ljust(19, b' ')


def serve_p1p4(scale, data, out):
    for b in data:
        if b == ENQ:
            out(scale.p1p4_display(True))
        elif b == ord('\n'):
            cmd = scale.line.strip()
            if cmd == b'T':
                scale.tare = scale.mass - scale.zero
            elif cmd == b'B':
                scale.zero, scale.tare = scale.mass, None
            scale.line = b''
        else:
            scale.line += bytes([b])


def serve_modbus(scale, data, out):
    scale.line += data
    while len(scale.line) >= 4:
        frame, scale.line = scale.line[:4], scale.line[4:]
        dev, fn = frame[0], frame[1]
        if crc16(frame[:2]) != frame[2] | frame[3] << 8:
            scale.line = b''  # out of step: drop what is buffered
        elif dev != 1:
            pass
        elif fn == 9:
            out(modbus_frame(bytes([dev, fn]) + b'SELVARIA8A'.ljust(33, b' ')))
        elif fn == 51:
            out(modbus_frame(bytes([dev, fn]) + scale.modbus_display()))
        else:
            out(modbus_frame(bytes([dev, fn | 0x80, 1])))


def main():
    if len(sys.argv) not in (2, 3) or sys.argv[1] not in ('p1p4', 'modbus'):
        sys.exit(__doc__)
    protocol = sys.argv[1]
    scale = Scale(float(sys.argv[2]) if len(sys.argv) == 3 else 0.0)
    master, slave = os.openpty()
    tty.setraw(slave)
    print('Port:', os.ttyname(slave), flush=True)
    serve = serve_p1p4 if protocol == 'p1p4' else serve_modbus
    out = lambda data: os.write(master, data)

    while True:
        ready, _, _ = select.select([master, sys.stdin], [], [])
        if master in ready:
            serve(scale, os.read(master, 256), out)
        if sys.stdin in ready:
            text = sys.stdin.readline()
            if not text:
                return
            try:
                scale.mass = float(text.replace(',', '.'))
            except ValueError:
                if protocol == 'p1p4':
                    out(scale.p1p4_display(False))
                else:
                    scale.printed = True
            print('Masa:', round(scale.value(), 3), 'kg', flush=True)


if __name__ == '__main__':
    main()
