#!/usr/bin/env python3
"""Stand-in for a Lexmark X642e on the network (used by the tests and examples, not a real printer).

On ADDRESS, UDP port 9300, it answers the NPAP supply queries of NpapHelper (IEEE 1284.1 packets:
0xA5, two length bytes counting the rest, flags, command 0xE0, sub-command; the answer repeats
the header with flags 0x80 and carries the data): sub-command 0x01 gives one byte per supply, its
remaining percent, and 0x02 the supplies' serial numbers separated by NUL bytes. On ADDRESS:161 it
passes SNMP datagrams on to the simulated printers (snmpsimd on SNMP_ADDRESS, 127.0.0.1 unless
given), so one address answers both like the printer does.
Usage: python3 serve.py ADDRESS [SNMP_ADDRESS]
"""
import socket
import sys
import threading

SUPPLIES = {0x01: bytes([73, 41]), 0x02: b"CAS00012345\0CAS00067890\0"}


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


threading.Thread(target=relay_snmp, args=(sys.argv[1], sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"), daemon=True).start()
npap = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
npap.bind((sys.argv[1], 9300))
while True:
    request, client = npap.recvfrom(1024)
    if len(request) >= 6 and request[0] == 0xA5 and request[4] == 0xE0 and request[5] in SUPPLIES:
        data = SUPPLIES[request[5]]
        length = 3 + len(data)
        npap.sendto(bytes([0xA5, length >> 8, length & 0xFF, 0x80, 0xE0, request[5]]) + data, client)
