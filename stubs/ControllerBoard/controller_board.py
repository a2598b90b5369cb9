#!/usr/bin/env python3
"""Plain stand-in for the contest's remote controller board (the device the referee program talks to
over a serial line; see ViewModels/Controller.cs and Models/ControllerProtocol.cs).

It opens a pseudo-terminal, links its slave side as /dev/serial/by-id/<link> while it runs, and
speaks the board's protocol: frames are header, ID, count, data bytes, check. The program's frames
always carry six data slots (10 bytes) whatever the count says; for header 0x54 the check is the XOR
of the data bytes. The board
  - sends heartbeat 54 01 "MYISRC" about once a second,
  - answers the version probe 88 09 "RCVERS" with 88 09 n <version text> (check = XOR of all bytes
    before it; the program links only if the text holds "rc#" and "qf" or "tq1"),
  - answers a draw (54 05) with 54 05 "DATAOK", and "GETMOD" (54 08) with 54 08 <mode text>,
  - prints every frame it receives,
  - on a command line "find N" sends 54 07 01 N N (target N found); "quit" stops it.
Commands are read from stdin and from a FIFO (--commands), so it can run in the background:
  python3 controller_board.py </dev/null &   then   echo 'find 5' > /tmp/controller_board.fifo
It stops on SIGINT/SIGTERM or "quit" and then removes the link (and the FIFO if it made it).
Python 3 standard library only; creating the link under /dev usually needs root.
"""
import argparse
import os
import select
import signal
import stat
import sys
import time
import tty

HEARTBEAT = b"MYISRC"


def frame54(ident, data):
    """0x54 frame as the board sends it: count = real data length, check = XOR of the data."""
    check = 0
    for b in data:
        check ^= b
    return bytes([0x54, ident, len(data)]) + bytes(data) + bytes([check])


def frame88(ident, data):
    """0x88 frame: check = XOR of every byte before it."""
    body = bytes([0x88, ident, len(data)]) + bytes(data)
    check = 0
    for b in body:
        check ^= b
    return body + bytes([check])


def hexs(data):
    return " ".join("%02X" % b for b in data)


def log(text):
    print(text, flush=True)


class Board:
    def __init__(self, args):
        self.args = args
        self.version = args.version.encode("ascii")
        self.mode = args.mode.encode("ascii")
        self.rx = bytearray()
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)  # no echo or line editing before the program sets the line up
        os.set_blocking(self.master, False)
        self.pty = os.ttyname(self.slave)

    def send(self, data, note=None):
        try:
            os.write(self.master, data)
        except BlockingIOError:  # nobody reading the line and its buffer full: drop it
            return
        if note:
            log(">> %s  %s" % (hexs(data), note))

    def receive(self):
        try:
            chunk = os.read(self.master, 4096)
        except (BlockingIOError, OSError):
            return
        self.rx += chunk
        while True:
            # Bytes before a start byte are dropped; every frame from the program is 10 bytes.
            while self.rx and self.rx[0] not in (0x54, 0x88):
                del self.rx[0]
            if len(self.rx) < 10:
                return
            packet, self.rx = bytes(self.rx[:10]), self.rx[10:]
            self.handle(packet)

    def handle(self, p):
        header, ident, count, data = p[0], p[1], p[2], p[3:9]
        check = 0
        for b in data:
            check ^= b
        used = data[:min(count, 6)]
        text = used.decode("ascii", "replace")
        bad = "" if check == p[9] else "  (bad check, want %02X: not answered)" % check
        key = (header, ident)
        if key == (0x88, 0x09):
            what = "version probe %s" % text
        elif key == (0x54, 0x01):
            what = "heartbeat reply %s" % text
        elif key == (0x54, 0x05):
            what = "draw targets %s" % " ".join(str(b) for b in used)
        elif key == (0x54, 0x07):
            what = "target ACK %s" % text
        elif key == (0x54, 0x08):
            what = "mode request %s" % text
        else:
            what = "unknown frame"
        log("<< %s  %s%s" % (hexs(p), what, bad))
        if bad:
            return
        if key == (0x88, 0x09):
            self.send(frame88(0x09, self.version), "version %s" % self.args.version)
        elif key == (0x54, 0x05):
            self.send(frame54(0x05, b"DATAOK"), "draw ACK DATAOK")
        elif key == (0x54, 0x08):
            self.send(frame54(0x08, self.mode), "mode %s" % self.args.mode)

    def command(self, line):
        words = line.split()
        if not words:
            return
        if words[0] == "quit":
            raise SystemExit(0)
        if words[0] == "find" and len(words) == 2 and words[1].isdigit() and int(words[1]) < 256:
            n = int(words[1])
            self.send(frame54(0x07, bytes([n])), "find target %d" % n)
        else:
            log("?? commands: find N (0-255), quit")


def setup_fifo(path):
    """Make (or reuse) the command FIFO; returns (read fd, keep-alive write fd, created)."""
    created = False
    if os.path.lexists(path):
        if not stat.S_ISFIFO(os.stat(path).st_mode):
            sys.exit("controller_board: %s exists and is not a FIFO" % path)
    else:
        os.mkfifo(path, 0o622)
        created = True
    rfd = os.open(path, os.O_RDONLY | os.O_NONBLOCK)
    wfd = os.open(path, os.O_WRONLY)  # our own writer, so writers coming and going never give EOF
    return rfd, wfd, created


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the referee's remote controller board.")
    ap.add_argument("--version", default="RC#QF-V1.0",
                    help="version text sent for the version probe (default %(default)s)")
    ap.add_argument("--mode", default="NORMAL",
                    help="mode text, at most 6 ASCII characters, sent for GETMOD (default %(default)s)")
    ap.add_argument("--link", default="usb-Standin_Controller_Board-if00",
                    help="link name under /dev/serial/by-id (default %(default)s)")
    ap.add_argument("--commands", default="/tmp/controller_board.fifo",
                    help="FIFO read for commands besides stdin (default %(default)s)")
    args = ap.parse_args()
    for name, value, limit in (("--version", args.version, 251), ("--mode", args.mode, 6)):
        if not value.isascii() or len(value) > limit:
            ap.error("%s must be at most %d ASCII characters" % (name, limit))

    board = Board(args)
    link = os.path.join("/dev/serial/by-id", args.link)
    fifo_r, fifo_w, fifo_made = setup_fifo(args.commands)

    def stop(signum, frame):
        raise SystemExit(0)

    signal.signal(signal.SIGINT, stop)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGHUP, stop)
    try:
        os.makedirs(os.path.dirname(link), exist_ok=True)
        if os.path.islink(link):
            os.unlink(link)  # stale link from an earlier run
        os.symlink(board.pty, link)
        log("controller board stand-in: pty %s, link %s" % (board.pty, link))
        log("version %r, mode %r; type 'find N' or 'quit' here, or: echo 'find N' > %s"
            % (args.version, args.mode, args.commands))
        stdin = sys.stdin.fileno()
        inputs = {board.master: None, stdin: bytearray(), fifo_r: bytearray()}
        next_beat = time.monotonic()
        while True:
            now = time.monotonic()
            if now >= next_beat:
                board.send(frame54(0x01, HEARTBEAT))
                next_beat = now + 1.0
            ready, _, _ = select.select(list(inputs), [], [], max(0.0, next_beat - now))
            for fd in ready:
                if fd == board.master:
                    board.receive()
                    continue
                try:
                    data = os.read(fd, 1024)
                except BlockingIOError:
                    continue
                if not data:  # stdin at EOF: keep running, commands still come from the FIFO
                    del inputs[fd]
                    continue
                buf = inputs[fd]
                buf += data
                while b"\n" in buf:
                    line, _, rest = bytes(buf).partition(b"\n")
                    buf[:] = rest
                    board.command(line.decode("ascii", "replace"))
    finally:
        try:
            if os.path.islink(link) and os.readlink(link) == board.pty:
                os.unlink(link)
        except OSError:
            pass
        if fifo_made:
            try:
                os.unlink(args.commands)
            except OSError:
                pass
        for fd in (fifo_r, fifo_w, board.master, board.slave):
            os.close(fd)
        log("controller board stand-in stopped")


if __name__ == "__main__":
    main()
