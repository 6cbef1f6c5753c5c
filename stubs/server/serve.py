# Stand-in for the game's servers (the update file, the ad config files and the more-games page
# that GameManager's URLs name): serves the plain files beside this script on 127.0.0.1.
# The game reaches it through http_proxy, so a request carries the whole address; it is answered
# by the address's path alone (query dropped, doubled slashes folded).
# usage: python3 stubs/server/serve.py [port]   (default 8080)
import functools, http.server, os, re, sys, urllib.parse

class Handler(http.server.SimpleHTTPRequestHandler):
	def do_GET(self):
		self.path = re.sub('/+', '/', urllib.parse.urlsplit(self.path).path or '/')
		super().do_GET()

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
handler = functools.partial(Handler, directory=os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer(('127.0.0.1', port), handler).serve_forever()
