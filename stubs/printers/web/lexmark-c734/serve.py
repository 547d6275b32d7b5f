#!/usr/bin/env python3
"""Stand-in for a Lexmark C734 on the network (used by the tests and examples, not a real printer).

On ADDRESS:80 it serves the files of this folder (the device statistics page) and answers the
login form POST /cgi-bin/posttest/printer/login.html with the session_id and session_key cookies
that LexmarkC734 reads before it asks for the page over a raw socket; every reply closes the
connection. On ADDRESS:161 it passes SNMP datagrams on to the simulated printers (snmpsimd on
SNMP_ADDRESS, 127.0.0.1 unless given), so one address answers both like the printer does.
Usage: python3 serve.py ADDRESS [SNMP_ADDRESS]
"""
import functools
import http.server
import os
import socket
import sys
import threading


def relay_snmp(address, snmp_address):
    server = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    server.bind((address, 161))
    while True:
        request, client = server.recvfrom(65535)
        with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as upstream:
            upstream.settimeout(2)
            upstream.sendto(request, (snmp_address, 161))
            try:
                server.sendto(upstream.recv(65535), client)
            except socket.timeout:
                pass


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.send_response(200)
        self.send_header("Set-Cookie", "session_id=734; path=/")
        self.send_header("Set-Cookie", "session_key=c734key; path=/")
        self.send_header("Content-Length", "0")
        self.end_headers()


threading.Thread(target=relay_snmp, args=(sys.argv[1], sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"), daemon=True).start()
handler = functools.partial(Handler, directory=os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer((sys.argv[1], 80), handler).serve_forever()
