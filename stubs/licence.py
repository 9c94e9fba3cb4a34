#!/usr/bin/env python3
# Stand-in for NBNL's licence server: TLS on 127.0.0.1:26635. It always refuses: [LOGIN] -> NOTFOUND, [REGISTER] ->
# NOT CODE. [HELLO] -> the latest version (first argument, default 1.0.1); PING -> PONG[False]. It prints its
# self-signed certificate first (base64 DER, for NBNL_SERVER_CERT), then each message it gets and its answer.
import base64, secrets, socket, ssl, subprocess, sys, tempfile, threading

version = sys.argv[1] if len(sys.argv) > 1 else "1.0.1"
key, pem = tempfile.mktemp(), tempfile.mktemp()
subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-subj", "/CN=127.0.0.1", "-days", "1",
                "-keyout", key, "-out", pem], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(pem, key)
print(base64.b64encode(ssl.PEM_cert_to_DER_cert(open(pem).read())).decode(), flush=True)


def answer(message):
    hash = secrets.token_hex(5)[:9]
    if message.startswith("[HELLO]"):
        return hash + "[HELLO]" + version
    if message == "PING":
        return "PONG[False]"
    if "[LOGIN]" in message:
        return hash + "[LOGIN]NOTFOUND"
    if "[REGISTER]" in message:
        return hash + "[REGISTER]NOT CODE"


def serve(connection):
    try:
        with context.wrap_socket(connection, server_side=True) as stream:
            data = b""
            while chunk := stream.recv(4096):
                data += chunk
                while b"<EOF>" in data:
                    message, data = data.split(b"<EOF>", 1)
                    reply = answer(message.decode())
                    print(message.decode(), "->", reply, flush=True)
                    if reply:
                        stream.sendall((reply + "<EOF>").encode())
    except (OSError, ssl.SSLError) as error:
        print(error, flush=True)


server = socket.create_server(("127.0.0.1", 26635))
while True:
    threading.Thread(target=serve, args=(server.accept()[0],), daemon=True).start()
