#!/usr/bin/env python3
# Stand-in for the environment sensor board (a device): one pseudo-terminal per board, speaking
# the binary frame protocol of src/LabdaqEnv/ComDevice.cs and answering every address that
# OmuronEnv.cs reads or writes with the payload layout its Read*/ReadWrite* parsers expect.
#
#   request  52 42 | u16 len = n+5 | cmd (01 read, 02 write) | u16 addr | data[n] | u16 CRC
#   reply    52 42 | u16 len = P+5 | cmd | u16 addr | payload[P] | u16 CRC
#   error    52 42 06 00 | cmd|0x80 | u16 addr | code | u16 CRC
#            (1 CRC, 2 command, 3 address, 4 length, 5 data)
# little-endian, CRC-16/MODBUS over every byte before it. A write stores the payload and is
# answered with the stored payload; settings read back until the stand-in ends. Sensor values
# follow slow sines of the time since start (a new reading, and sequence number, every second);
# the memory holds one record per storage interval since start or the last memory reset.
# Boards start in normal mode (0) with a 1 s storage interval.
#
# Usage: envboard.py [--boards N]   prints each board's pty path on a line of stdout, then serves
# until killed. stubs/run-with-boards.sh runs it and shows the ptys as /dev/ttyUSB0, 1, ...
import argparse
import math
import os
import pty
import select
import struct
import sys
import time
import tty

# Settings the host may write (address: default payload); each reads back what was written.
SETTINGS = {
    0x5111: struct.pack('<HBBB', 1, 0, 0, 0),       # LED normal: rule, red, green, blue
    0x5112: struct.pack('<HBBB', 0, 0, 0, 0),       # LED event: rule bits, red, green, blue
    0x5113: bytes(3),                               # LED operation: startup, error, connection
    0x5114: struct.pack('<Bhhhih', 0, 0, 0, 0, 0, 0),  # installation offsets
    0x5116: bytes(1),                               # memory reset (area)
    0x5117: bytes([0]),                             # mode: 0 normal, 1 accel logger
    0x5118: struct.pack('<BBBHH', 0, 0, 0, 0, 0),   # accel logger control
    0x5119: struct.pack('<BH', 0, 0),               # accel logger status
    0x5202: struct.pack('<Q', 0),                   # time setting
    0x5203: struct.pack('<H', 1),                   # memory storage interval [s]
    0x5402: bytes([1]),                             # mounting orientation
}
START = time.time()


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def frame(cmd, addr, payload):
    body = b'RB' + struct.pack('<HBH', len(payload) + 5, cmd, addr) + payload
    return body + struct.pack('<H', crc16(body))


class Board:
    def __init__(self, no):
        self.no = no
        self.reg = dict(SETTINGS)
        self.reg[0x180A] = (b'ENVSTUB-01' + b'SN%08d' % (no + 1) + b'01.00' + b'01.00' + b'STUB ')
        self.reg[0x5031] = struct.pack('<II', 0, 0)   # earthquake / vibration counts
        self.reg[0x5401] = bytes(11)                  # sensor error status: none
        self.time_set_at = START                      # when 0x5202 was last written
        self.memory_start = START                     # when the memory was last reset
        self.master, self.slave = pty.openpty()
        tty.setraw(self.slave)                        # kept open so the master never sees EIO
        self.buf = b''

    # --- sensor readings: a new one every whole second ---
    def sensing(self, t):
        """temp, rh, lux, pressure, noise, eTVOC, eCO2, discomfort, heat (raw units) at time t"""
        s = int(t - START)
        p = self.no

        def wave(mid, amp, period):
            return mid + amp * math.sin(2 * math.pi * s / period + p)
        temp, rh = wave(25.0, 3.0, 600), wave(50.0, 10.0, 900)
        disc = 0.81 * temp + 0.01 * rh * (0.99 * temp - 14.3) + 46.3
        heat = 0.725 * temp + 0.0368 * rh + 0.00364 * temp * rh - 3.246
        return (s & 0xFF, round(temp * 100), round(rh * 100), round(wave(300, 50, 300)),
                round(wave(1013.25, 2.0, 1200) * 1000), round(wave(45.0, 5.0, 60) * 100),
                round(wave(100, 50, 450)), round(wave(600, 100, 750)),
                round(disc * 100), round(heat * 100))

    def short_data(self, t):
        return struct.pack('<Bhhhihhhhh', *self.sensing(t))

    def long_data(self, t):
        # short data + vibration, SI, PGA, seismic intensity, 9 u16 flags, 3 byte flags
        return self.short_data(t) + struct.pack('<BHHH9H3B', *([0] * 16))

    def time_counter(self, t):
        return struct.unpack('<Q', self.reg[0x5202])[0] + int(t - self.time_set_at)

    def interval(self):
        return max(1, struct.unpack('<H', self.reg[0x5203])[0])

    def memory_count(self, t):
        return int((t - self.memory_start) // self.interval())

    def memory(self, addr, data, t):
        """0x500E (long) / 0x500F (short) records start..end; None if the range is bad"""
        start, end = struct.unpack('<II', data)
        if not 1 <= start <= end <= self.memory_count(t) or end - start >= 8:
            return None
        out = b''
        for i in range(start, end + 1):
            ti = self.memory_start + i * self.interval()
            v = self.sensing(ti)[1:]
            tc = self.time_counter(ti)
            out += struct.pack('<IQ', i, tc) + struct.pack('<hhhihhhhh', *v)
            if addr == 0x500E:   # long records add vibration values and flags
                out += struct.pack('<BHHH9H3B', *([0] * 16))
        return out

    def read(self, addr, data, t):
        """payload for a read, or an error code"""
        if addr in (0x500E, 0x500F):
            if len(data) != 8:
                return 4
            return self.memory(addr, data, t) or 5
        if data:
            return 4
        if addr in self.reg:
            return self.reg[addr]
        s = self.sensing(t)
        if addr == 0x5004:
            n = self.memory_count(t)
            return struct.pack('<II', n, 1 if n else 0)   # latest index, oldest index
        if addr == 0x5012:
            return struct.pack('<Bhhhihhh', *s[:8])
        if addr == 0x5013:
            return struct.pack('<10h', s[0], s[8], s[9], 0, 0, 0, 0, 0, 0, 0)
        if addr == 0x5014:
            return struct.pack('<B7H', s[0], *([0] * 7))
        if addr == 0x5015:
            return struct.pack('<BHHBBB', s[0], 0, 0, 0, 0, 0)
        if addr == 0x5021:
            return self.long_data(t)
        if addr == 0x5022:
            return self.short_data(t)
        if addr == 0x5201:
            return struct.pack('<Q', self.time_counter(t))
        return 3

    def write(self, addr, data, t):
        """stored payload after a write, or an error code"""
        if addr not in SETTINGS:
            return 3 if self.read(addr, b'', t) == 3 else 2
        if len(data) != len(SETTINGS[addr]):
            return 4
        self.reg[addr] = data
        if addr == 0x5202:
            self.time_set_at = t
        if addr == 0x5116:
            self.memory_start = t
        return data

    def answer(self, req):
        cmd, addr = req[4], struct.unpack('<H', req[5:7])[0]
        data, t = req[7:-2], time.time()
        if crc16(req[:-2]) != struct.unpack('<H', req[-2:])[0]:
            res = 1
        elif cmd == 1:
            res = self.read(addr, data, t)
        elif cmd == 2:
            res = self.write(addr, data, t)
        else:
            res = 2
        if isinstance(res, int):
            return frame(cmd | 0x80, addr, bytes([res]))
        return frame(cmd, addr, res)

    def serve(self):
        self.buf += os.read(self.master, 4096)
        while len(self.buf) >= 4:
            if self.buf[:2] != b'RB':                 # resynchronise on the label
                self.buf = self.buf[1:]
                continue
            n = 4 + struct.unpack('<H', self.buf[2:4])[0]
            if n < 9 or n > 1024:
                self.buf = self.buf[1:]
                continue
            if len(self.buf) < n:
                break
            req, self.buf = self.buf[:n], self.buf[n:]
            os.write(self.master, self.answer(req))   # the whole reply in one write


def main():
    ap = argparse.ArgumentParser(description='environment sensor board stand-in on ptys')
    ap.add_argument('--boards', type=int, default=1, help='number of boards (default 1)')
    args = ap.parse_args()
    boards = [Board(i) for i in range(args.boards)]
    for b in boards:
        print(os.ttyname(b.slave))
    sys.stdout.flush()
    by_fd = {b.master: b for b in boards}
    while True:
        for fd in select.select(list(by_fd), [], [])[0]:
            by_fd[fd].serve()


if __name__ == '__main__':
    main()
