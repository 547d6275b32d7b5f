#!/usr/bin/env python3
"""Stand-in for the network side of a printer that is read over both HTTP and SNMP at one
address: serves FOLDER on ADDRESS:80 and relays SNMP datagrams on ADDRESS:161 to the
simulated printers (snmpsimd at PRINTER_SIM_ADDRESS, default 127.0.0.1), so the model reaches
its web pages and its SNMP agent at the same IpAddressResolved.
Run by a printer folder's serve.py. Usage: web_and_snmp.py ADDRESS FOLDER"""
import functools, http.server, os, socket, sys, threading

address = sys.argv[1]
folder = sys.argv[2]
target = (os.environ.get("PRINTER_SIM_ADDRESS", "127.0.0.1"), 161)


def relay():
    front = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    front.bind((address, 161))
    while True:
        request, client = front.recvfrom(65535)
        back = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        back.settimeout(5)
        back.sendto(request, target)
        try:
            front.sendto(back.recvfrom(65535)[0], client)
        except socket.timeout:
            pass
        back.close()


threading.Thread(target=relay, daemon=True).start()
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder)
http.server.ThreadingHTTPServer((address, 80), handler).serve_forever()
