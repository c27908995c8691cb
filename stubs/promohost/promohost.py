#!/usr/bin/env python3
"""Stand-in for the promo host www.promo-host.example: serves tt/logo.png (a blank placeholder) and
tt/urltt.txt (the link) from the files beside this script, on 127.0.0.1. The game reaches it through
the http_proxy setting, so a request names the whole address. Usage: promohost.py [port] (8765)."""
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
FILES = {'/tt/logo.png': 'logo.png', '/tt/urltt.txt': 'urltt.txt'}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        if url.hostname not in (None, 'www.promo-host.example') or url.path not in FILES:
            self.send_error(404)
            return
        with open(os.path.join(HERE, FILES[url.path]), 'rb') as f:
            data = f.read()
        self.send_response(200)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
