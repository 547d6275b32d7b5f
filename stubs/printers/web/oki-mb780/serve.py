#!/usr/bin/env python3
"""Stand-in for the web server of an OKI MB780 (used by the tests and examples, not a real printer).

Serves the files of this folder (the device statistics page) on ADDRESS:80 and answers the login
form POST /cgi-bin/posttest/printer/login.html with the session_id and session_key cookies that
OKIMB780 reads before it asks for the page over a raw socket. Every reply closes the connection.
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
        self.send_header("Set-Cookie", "session_id=4711; path=/")
        self.send_header("Set-Cookie", "session_key=0815; path=/")
        self.send_header("Content-Length", "0")
        self.end_headers()


handler = functools.partial(Handler, directory=os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer((sys.argv[1], 80), handler).serve_forever()
