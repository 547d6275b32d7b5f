#!/usr/bin/env python3
"""Stand-in for the web site of a Samsung SCX-6545 that has the JSON counters page
(/sws/app/information/counters/counters.json). It serves this folder (or the FOLDER given) over
HTTP on ADDRESS:80 and relays SNMP on ADDRESS:161 to the simulated printers (snmpsimd on
PRINTER_SIM_ADDRESS, default 127.0.0.1), so that one address answers both, as a printer does.
Usage: serve.py ADDRESS [FOLDER]
"""
import functools
import http.server
import os
import socket
import sys
import threading

address = sys.argv[1]
folder = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))
simulator = (os.environ.get('PRINTER_SIM_ADDRESS', '127.0.0.1'), 161)


def forward(server, request, client):
    with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as upstream:
        upstream.settimeout(5)
        upstream.sendto(request, simulator)
        try:
            server.sendto(upstream.recv(65535), client)
        except socket.timeout:
            pass


def relay():
    server = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    server.bind((address, 161))
    while True:
        request, client = server.recvfrom(65535)
        threading.Thread(target=forward, args=(server, request, client), daemon=True).start()


threading.Thread(target=relay, daemon=True).start()
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder)
http.server.ThreadingHTTPServer((address, 80), handler).serve_forever()
