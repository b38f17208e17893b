#!/usr/bin/env python3
"""Stand-in for the servers that can't be reached here: the shop sites (detail.1688.com,
item.taobao.com, detail.tmall.com), their description pages and picture hosts, and the
maker's servers.

It is an HTTP proxy on 127.0.0.1: the program reaches it through http_proxy (or a test's
WebRequest.DefaultWebProxy) and asks for `GET http://host/path`. A GET is answered with the
file FOLDER/host/path (the query string is not part of the name), 404 where there is none.
Every request to the maker's hosts and every POST is refused, whatever the folder holds:
the licence check and the version check stay in force.

Usage: server.py PORT FOLDER
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

MAKER = "lansalor.com"


class Handler(BaseHTTPRequestHandler):
    def host(self):
        return (urlsplit(self.path).hostname or self.headers.get("Host", "").split(":")[0]).lower()

    def refuse(self):
        self.send_error(403, "refused by the stand-in")

    def do_GET(self):
        host = self.host()
        if host == MAKER or host.endswith("." + MAKER):
            return self.refuse()
        path = os.path.realpath(os.path.join(FOLDER, host, unquote(urlsplit(self.path).path).lstrip("/")))
        if not path.startswith(FOLDER + os.sep) or not os.path.isfile(path):
            return self.send_error(404)
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.refuse()


if __name__ == "__main__":
    FOLDER = os.path.realpath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("stand-in server on 127.0.0.1:%s serving %s" % (sys.argv[1], FOLDER), flush=True)
    server.serve_forever()
