"""A plain stand-in for the ALDEREL game server, keeping profiles in memory. Usage: server.py [port] [data.json]"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 6969
DATA = sys.argv[2] if len(sys.argv) > 2 else sys.path[0] + "/server.json"
with open(DATA, encoding="utf-8") as f:
    data = json.load(f)
profiles = {p["name"]: p for p in data["profiles"]}


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        self.send_response(status)
        self.end_headers()
        self.wfile.write(json.dumps(body).encode())

    def do_GET(self):
        name = unquote(self.path.removeprefix("/profiles/"))
        if self.path in ("/editions", "/mods"):
            self.answer(200, data[self.path[1:]])
        elif self.path.startswith("/profiles/") and name in profiles:
            self.answer(200, profiles[name])
        else:
            self.answer(404, f"Unknown: {name}")

    def do_POST(self):
        body = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        name, edition = body["name"], body["edition"]
        if self.path == "/register" and name in profiles:
            return self.answer(409, f"Profile {name} exists already")
        if self.path == "/wipe" and name not in profiles:
            return self.answer(404, f"Unknown profile: {name}")
        # New and wiped profiles get the mods loaded now.
        profiles[name] = {"name": name, "edition": edition, "mods": data["mods"]}
        self.answer(200, f"Profile {name}: {edition}")


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
