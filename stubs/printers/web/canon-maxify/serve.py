#!/usr/bin/env python3
"""Stand-in for the network side of the simulated printer canon-maxify: this folder's pages over HTTP
and its SNMP agent at one address, by ../web_and_snmp.py. Usage: serve.py ADDRESS"""
import os, runpy, sys

here = os.path.dirname(os.path.abspath(__file__))
sys.argv = [sys.argv[0], sys.argv[1], here]
runpy.run_path(os.path.join(here, "..", "web_and_snmp.py"), run_name="__main__")
