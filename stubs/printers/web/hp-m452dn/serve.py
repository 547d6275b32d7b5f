#!/usr/bin/env python3
"""Stand-in for the network face of an HP printer with web pages: serves this folder over HTTP on
ADDRESS:80, as the printer's embedded web server, and relays the SNMP datagrams sent to ADDRESS:161
to the simulated printers' snmpsimd (PRINTER_SIM_ADDRESS, default 127.0.0.1), so that one address
answers both, as one printer does. The hp-* web folders share this file. Usage: serve.py ADDRESS"""
import functools
import http.server
import os
import socket
import sys
import threading

address = sys.argv[1]
agent = (os.environ.get('PRINTER_SIM_ADDRESS', '127.0.0.1'), 161)


def forward(udp, request, client):
    with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as upstream:
        upstream.settimeout(5)
        upstream.sendto(request, agent)
        try:
            udp.sendto(upstream.recv(65535), client)
        except socket.timeout:
            pass


def relay():
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.bind((address, 161))
    while True:
        request, client = udp.recvfrom(65535)
        threading.Thread(target=forward, args=(udp, request, client), daemon=True).start()


threading.Thread(target=relay, daemon=True).start()
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer((address, 80), handler).serve_forever()
