#!/usr/bin/env python3
"""A plain stand-in for the insurer's upstream systems (policy administration, customer
details, claim history, ClaimsApi gateway, auto-adjudication, document search, claims partner),
none of which can be reached here. Each real host is a path prefix on this one server, as
src/App.config sets it (http://127.0.0.1:8700/policy-pts/...). It also answers requests sent to
it as a proxy. Every request is appended as one JSON line to the request log; every answer is
made from what was sent.

Usage: python3 stubs/upstream.py [PORT] [REQUEST_LOG]   (defaults: 8700, upstream-requests.log)
"""
import json
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

LOG = sys.argv[2] if len(sys.argv) > 2 else "upstream-requests.log"
LOG_LOCK = threading.Lock()


def parse(text):
    try:
        return json.loads(text)
    except ValueError:
        return text


class Upstream(BaseHTTPRequestHandler):
    # Keep-alive connections, each answer sent in one write.
    protocol_version = "HTTP/1.1"
    wbufsize = -1

    def handle_request(self):
        url = urlsplit(self.path)
        parts = url.path.strip("/").split("/")
        host, route = parts[0], parts[-1]
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        with LOG_LOCK, open(LOG, "a", encoding="utf-8") as log:
            entry = {"method": self.command, "path": url.path, "query": url.query, "body": body}
            for header in ("Direct", "X-Auth-Token", "Username", "Content-Type"):
                entry[header] = self.headers.get(header)
            log.write(json.dumps(entry) + "\n")
        query = {key: values[0] for key, values in parse_qs(url.query).items()}
        if self.command == "GET" and route == "getEntity":
            answer = dict(query, host=host)
        elif self.command == "GET" and route == "R" and "Digital_CustomerDetail" in parts:
            answer = {"host": host, "memberCode": parts[-2]}
        elif self.command == "POST" and route == "OmniDocsSearchAPI":
            search = parse(body)["SearchRequest"][0]
            answer = {"CategoryID": search["CategoryID"], "SearchResponse": [
                {"GlobalId": "G-" + param["Value"], "FileName": param["Value"] + ".pdf",
                 "Description": "Document for " + param["Value"], "DataClassParam": [param]}
                for param in search["DataClassParam"]]}
        elif self.command == "POST":
            answer = {"host": host, "route": route, "received": parse(body)}
        else:
            self.send_error(404)
            return
        data = json.dumps(answer).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = handle_request


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8700
    ThreadingHTTPServer(("127.0.0.1", port), Upstream).serve_forever()
