#!/usr/bin/env python3
"""Stand-in for the web site of a Samsung SCX-6545 without the JSON counters page: its billing
page (/Information/billing_counters.htm), served on ADDRESS:80 with SNMP relayed on ADDRESS:161
as ../samsung-json/serve.py does.
Usage: serve.py ADDRESS
"""
import os
import runpy
import sys

here = os.path.dirname(os.path.abspath(__file__))
sys.argv[2:] = [here]
runpy.run_path(os.path.join(here, '..', 'samsung-json', 'serve.py'), run_name='__main__')
