#!/usr/bin/env python3
"""Stand-in for the uniLight server: the new-version check and the installer download, from a
folder of installers named UniLightDesk_<version>.msi. Prints the port it listens on."""
import argparse
import http.server
import json
import os
import re

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8080)
parser.add_argument("--dir", default=".")
parser.add_argument("--token")
args = parser.parse_args()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        match = re.fullmatch(r"/api/application/([^/]+)(/download)?", self.path)
        versions = [m.group(1) for m in (re.fullmatch(r"UniLightDesk_(\d+(?:\.\d+)*)\.msi", name) for name in os.listdir(args.dir)) if m]
        if args.token and self.headers.get("Auth-Token") != args.token:
            return self.send_error(401)
        if not match or (match.group(2) and match.group(1) not in versions) or not versions:
            return self.send_error(404)
        if match.group(2):
            with open(os.path.join(args.dir, "UniLightDesk_%s.msi" % match.group(1)), "rb") as installer:
                body = installer.read()
        else:
            body = json.dumps({"LatestVersion": max(versions, key=lambda v: [int(part) for part in v.split(".")])}).encode()
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
