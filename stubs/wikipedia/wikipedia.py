#!/usr/bin/env python3
"""Stand-in for http://ja.wikipedia.org, which this machine cannot reach (a test and demo stub,
not part of the program). It answers proxy-form requests (GET http://ja.wikipedia.org/wiki/X)
on 127.0.0.1 with pages in the markup WikipediaPage parses, built from pages.json beside it;
missing pages answer 404. Point the program at it with http_proxy=http://127.0.0.1:PORT.
Usage: python3 wikipedia.py [PORT]   (0 or none: a free port; the port is printed first)"""
import html, json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import quote, unquote, urlsplit

PAGES = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "pages.json"), encoding="utf-8"))


def link(name, text=None):
	return '<li><a href="/wiki/%s" title="%s">%s</a></li>' % (quote(name, safe=":"), html.escape(name), html.escape(text or name))


def page(name):
	data, title = PAGES[name], name.split(":", 1)[-1]
	if name.startswith("Category:"):
		main = ('<div id="mw-subcategories"><h2>下位カテゴリ</h2><ul>%s</ul></div>\n'
			'<div id="mw-pages"><h2>カテゴリ「%s」にあるページ</h2><ul>%s</ul></div>') % (
			"".join(link(c, c.split(":", 1)[1]) for c in data["subcategories"]), title, "".join(link(p) for p in data["pages"]))
	else:
		main = '<div id="bodyContent"><p>%s は記事です。</p><ul>%s%s</ul></div>' % (title, "".join(link(p) for p in data["links"]),
			"".join('<li><a href="%s" class="external">%s</a></li>' % (u, html.escape(t)) for u, t in data["outer"]))
	return ('<!DOCTYPE html>\n<html lang="ja"><head><meta charset="UTF-8"><title>%s - Wikipedia</title>\n'
		'<script>mw.config.set({"wgPageName": "%s", "wgTitle": "%s"});</script></head>\n'
		'<body><h1>%s</h1>\n%s\n</body></html>\n') % (name, name.replace(" ", "_"), title, name, main)


class Handler(BaseHTTPRequestHandler):
	def do_GET(self):
		path = unquote(urlsplit(self.path).path)
		name = path[len("/wiki/"):] if path.startswith("/wiki/") else None
		body, status = (page(name), 200) if name in PAGES else ("<html><body>404 Not Found</body></html>", 404)
		body = body.encode("utf-8")
		self.send_response(status)
		self.send_header("Content-Type", "text/html; charset=UTF-8")
		self.send_header("Content-Length", str(len(body)))
		self.end_headers()
		self.wfile.write(body)


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
print(server.server_port, flush=True)
server.serve_forever()
