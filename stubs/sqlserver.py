# Stand-in for SQL Server: answers System.Data.SqlClient (TDS 7.4) on 127.0.0.1:1433 and runs
# its SQL on one in-memory SQLite database, after the SQL files given as arguments.
import socket, sqlite3, struct, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
for path in sys.argv[1:]:
    db.executescript(open(path).read())
lock = threading.Lock()
COLLATION = b'\x09\x04\xd0\x00\x34'


def done(count):
    return b'\xfd\x10\0\0\0' + struct.pack('<Q', count)


PRELOGIN = b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x10\0\0\0\0\0\x02'
LOGIN = b'\xad\x0a\0\x01\x74\0\0\x04\0\x10\0\0\0\xe3\x08\0\x07\x05' + COLLATION + b'\0' + done(0)


def variant(value):
    # Each value goes as a sql_variant, so that it brings its own type.
    if value is None:
        return b'\0\0\0\0'
    if isinstance(value, int):
        data = b'\x38\0' + struct.pack('<i', value)
    elif isinstance(value, float):
        data = b'\x3e\0' + struct.pack('<d', value)
    else:
        data = b'\xe7\x07' + COLLATION + b'\x40\x1f' + value.encode('utf-16le')
    return struct.pack('<I', len(data)) + data


def run(sql, params={}):
    with lock:
        cursor = db.execute(sql, params)
        rows = cursor.fetchall()
    if not cursor.description:
        return done(cursor.rowcount)
    reply = b'\x81' + struct.pack('<H', len(cursor.description))
    for column in cursor.description:
        name = column[0]
        reply += b'\0\0\0\0\x01\0\x62\x50\x1f\0\0' + bytes([len(name)]) + name.encode('utf-16le')
    for row in rows:
        reply += b'\xd1' + b''.join(map(variant, row))
    return reply + done(len(rows))


def call(data):
    # sp_executesql: the statement, its declarations, then the named int and nvarchar values.
    i, params = 6, []
    while i < len(data):
        name = data[i + 1:i + 1 + 2 * data[i]].decode('utf-16le')
        i += 2 + 2 * data[i]
        if data[i] == 0x26:
            size = data[i + 2]
            value = int.from_bytes(data[i + 3:i + 3 + size], 'little', signed=True) if size else None
            i += 3 + size
        else:
            size = struct.unpack_from('<H', data, i + 8)[0]
            value = None if size == 0xFFFF else data[i + 10:i + 10 + size].decode('utf-16le')
            i += 10 + size % 0xFFFF
        params.append((name[1:], value))
    return run(params[0][1], dict(params[2:]))


def serve(connection):
    with connection:
        while head := connection.recv(8, socket.MSG_WAITALL):
            data = connection.recv(struct.unpack('>H', head[2:4])[0] - 8, socket.MSG_WAITALL)
            if head[0] == 0x12:
                reply = PRELOGIN
            elif head[0] == 0x10:
                reply = LOGIN
            else:
                data = data[struct.unpack_from('<I', data)[0]:]
                reply = call(data) if head[0] == 3 else run(data.decode('utf-16le'))
            for n in range(0, len(reply), 4088):
                part = reply[n:n + 4088]
                connection.sendall(struct.pack('>BBHHBB', 4, n + 4088 >= len(reply), len(part) + 8, 0, 1, 0) + part)


server = socket.create_server(('127.0.0.1', 1433))
while True:
    threading.Thread(target=serve, args=(server.accept()[0],), daemon=True).start()
