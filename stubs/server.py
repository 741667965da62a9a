#!/usr/bin/env python3
"""Stand-in for the school's web server (www.school.example) and the update server (updates.example).

It is reached as an HTTP proxy: http URLs come as absolute-URI requests, https ones through CONNECT,
whose TLS it ends with the certificate given on the command line. It serves the file
<root>/<host name>/<path> from the first root that holds it, and answers 404 otherwise.
usage: server.py CERT KEY ROOT...   (listens on 127.0.0.1 at a free port, which it prints)"""
import mimetypes, os, ssl, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ROOTS = sys.argv[3:]
TLS = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
TLS.load_cert_chain(sys.argv[1], sys.argv[2])


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.wfile.flush()
        self.connection = TLS.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.close_connection = False
        while not self.close_connection:
            self.handle_one_request()

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        parts = [p for p in urllib.parse.unquote(url.path).split("/") if p not in ("", ".", "..")]
        for root in ROOTS:
            path = os.path.join(root, host, *parts)
            if os.path.isfile(path):
                with open(path, "rb") as f:
                    data = f.read()
                self.send_response(200)
                self.send_header("Content-Type", mimetypes.guess_type(path)[0] or "application/octet-stream")
                self.send_header("Content-Length", str(len(data)))
                self.end_headers()
                self.wfile.write(data)
                return
        self.send_error(404)


server = ThreadingHTTPServer(("127.0.0.1", 0), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
