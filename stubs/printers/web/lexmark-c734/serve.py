#!/usr/bin/env python3
"""Stand-in for a Lexmark C734 on the network (used by the tests and examples, not a real printer).

On ADDRESS:80 it serves the files of this folder (the device statistics page) and answers the
login form POST /cgi-bin/posttest/printer/login.html with the session_id and session_key cookies
that LexmarkC734 reads before it asks for the page over a raw socket; every reply closes the
connection. snmpsimd answers SNMP on the same address (.ci/run).
Usage: python3 serve.py ADDRESS
"""
import functools
import http.server
import os
import sys


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.send_response(200)
        self.send_header("Set-Cookie", "session_id=734; path=/")
        self.send_header("Set-Cookie", "session_key=c734key; path=/")
        self.send_header("Content-Length", "0")
        self.end_headers()


handler = functools.partial(Handler, directory=os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer((sys.argv[1], 80), handler).serve_forever()
