#!/usr/bin/env python3
"""Stand-in for SQL Server (not the real product): a small TDS server on 127.0.0.1.

It answers only what InstallerHelper and the wizard's database checks send:
PRELOGIN (encryption not supported), LOGIN7 (the login is checked against the user and
password given at start; LOGINACK with TDS 7.4, else error 18456) and SQL batches of
SELECT SERVERPROPERTY(...) (one row with this stand-in's own version and edition),
SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' (the number of
tables of the login's database) and SELECT COLUMN FROM TABLE (that column's values, or error
208 for a table the database doesn't hold). Any other batch gets an error.
Tables are given at start, each in a named database with one column and its values
(--table DATABASE.TABLE COLUMN VALUE..., repeatable); without them every database is empty.

    python3 stubs/tds_server.py --port 14330 --user sa --password Secret1 \
        --table Setup.installed_module module_name Reports Forms

With --port 0 a free port is taken. The port in use is printed on the first line.
"""
import argparse
import re
import socketserver
import struct
import sys

VERSION = "1.0.0.0"
EDITION = "TDS stand-in (stubs/tds_server.py)"
TDS74 = b"\x74\x00\x00\x04"
PACKET_SIZE = 4096
SQL_BATCH, LOGIN7, PRELOGIN, REPLY = 0x01, 0x10, 0x12, 0x04


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def done(status=0x0000, rows=0):
    return b"\xfd" + struct.pack("<HHQ", status, 0xC1, rows)


def error(number, message, severity=14, state=1):
    body = struct.pack("<iBB", number, state, severity) + us_varchar(message)
    body += b_varchar("tds-stand-in") + b_varchar("") + struct.pack("<i", 1)
    return token(0xAA, body)


def env_change(kind, new, old):
    return token(0xE3, bytes([kind]) + b_varchar(new) + b_varchar(old))


def login_ack():
    major, minor, build = (int(p) for p in (VERSION.split(".") + ["0", "0"])[:3])
    body = b"\x01" + TDS74 + b_varchar("TDS stand-in") + struct.pack(">BBH", major, minor, build)
    return token(0xAD, body)


def result_set(rows, width):
    """Rows of NVARCHAR columns (None gives NULL), or of one INT column when the values are ints."""
    is_int = bool(rows) and isinstance(rows[0][0], int)
    kind = b"\x26\x04" if is_int else b"\xe7" + struct.pack("<H", 8000) + b"\x09\x04\xd0\x00\x34"
    meta = b"\x81" + struct.pack("<H", width) + (struct.pack("<IH", 0, 0x0001) + kind + b_varchar("")) * width
    data = b""
    for row in rows:
        data += b"\xd1"
        for value in row:
            if is_int:
                data += struct.pack("<Bi", 4, value)
            elif value is None:
                data += b"\xff\xff"
            else:
                text = value.encode("utf-16-le")
                data += struct.pack("<H", len(text)) + text
    return meta + data + done(0x0010, len(rows))


def read_login(body):
    """Returns (user, password, database) from a LOGIN7 message."""
    def field(offset_at, password=False):
        offset, length = struct.unpack_from("<HH", body, offset_at)
        raw = bytearray(body[offset:offset + 2 * length])
        if password:
            raw = bytearray((((b ^ 0xA5) << 4) & 0xF0) | ((b ^ 0xA5) >> 4) for b in raw)
        return raw.decode("utf-16-le")
    return field(40), field(44, True), field(68)


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, b""
        while True:
            header = self.read_exact(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            data += self.read_exact(length - 8) or b""
            if status & 0x01:
                return kind, data

    def read_exact(self, count):
        data = b""
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        step = PACKET_SIZE - 8
        chunks = [payload[i:i + step] for i in range(0, len(payload), step)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            status = 0x01 if number == len(chunks) else 0x00
            header = struct.pack(">BBHHBB", REPLY, status, len(chunk) + 8, 0, number % 256, 0)
            self.request.sendall(header + chunk)

    def handle(self):
        logged_in = False
        while True:
            kind, body = self.read_message()
            if kind is None:
                return
            if kind == PRELOGIN:
                # VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
                options = [(0x00, bytes([1, 0]) + b"\x00\x00\x00\x00"), (0x01, b"\x02"),
                           (0x02, b"\x00"), (0x03, b""), (0x04, b"\x00")]
                offset = 5 * len(options) + 1
                head, data = b"", b""
                for option, value in options:
                    head += struct.pack(">BHH", option, offset + len(data), len(value))
                    data += value
                self.send(head + b"\xff" + data)
            elif kind == LOGIN7:
                user, password, database = read_login(body)
                if user == self.server.user and password == self.server.password:
                    logged_in = True
                    tables = self.server.tables.get((database or "master").lower(), {})
                    self.send(env_change(1, database or "master", "master") + login_ack()
                              + env_change(4, str(PACKET_SIZE), str(PACKET_SIZE)) + done())
                else:
                    self.send(error(18456, "Login failed for user '%s'." % user) + done(0x0002))
                    return
            elif kind == SQL_BATCH and logged_in:
                headers = struct.unpack_from("<I", body)[0]
                sql = body[headers:].decode("utf-16-le")
                names = re.findall(r"SERVERPROPERTY\s*\(\s*'([^']*)'\s*\)", sql, re.I)
                select = re.fullmatch(r"\s*SELECT\s+(\w+)\s+FROM\s+(?:dbo\.)?(\w+)\s*", sql, re.I)
                if names and re.match(r"\s*select\s", sql, re.I):
                    known = {"productversion": VERSION, "edition": EDITION}
                    self.send(result_set([[known.get(n.lower()) for n in names]], len(names)))
                elif re.fullmatch(r"\s*SELECT\s+COUNT\(\*\)\s+FROM\s+INFORMATION_SCHEMA\.TABLES\s+"
                                  r"WHERE\s+TABLE_TYPE\s*=\s*'BASE TABLE'\s*", sql, re.I):
                    self.send(result_set([[len(tables)]], 1))
                elif select and select.group(2).lower() not in tables:
                    self.send(error(208, "Invalid object name '%s'." % select.group(2), 16) + done(0x0002))
                elif select and select.group(1).lower() != tables[select.group(2).lower()][0].lower():
                    self.send(error(207, "Invalid column name '%s'." % select.group(1), 16) + done(0x0002))
                elif select:
                    self.send(result_set([[v] for v in tables[select.group(2).lower()][1]], 1))
                else:
                    self.send(error(40000, "The stand-in answers only SELECT SERVERPROPERTY(...), the count of tables and SELECT COLUMN FROM TABLE.", 16) + done(0x0002))
            else:
                self.send(error(40001, "Unexpected message type %d." % kind, 20) + done(0x0002))
                return


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    parser = argparse.ArgumentParser(description="TDS stand-in for SQL Server")
    parser.add_argument("--port", type=int, default=14330)
    parser.add_argument("--user", required=True)
    parser.add_argument("--password", required=True)
    parser.add_argument("--table", action="append", nargs="+", default=[],
                        metavar="DATABASE.TABLE COLUMN VALUE", help="a table of one column and its values")
    args = parser.parse_args()
    server = Server(("127.0.0.1", args.port), Handler)
    server.user, server.password, server.tables = args.user, args.password, {}
    for name, column, *values in args.table:
        database, table = name.lower().split(".", 1)
        server.tables.setdefault(database, {})[table] = (column, values)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
