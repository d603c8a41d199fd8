#!/usr/bin/env python3
"""ダウンロードサーバーのスタンドイン。

127.0.0.1 の指定ポートで、stubs/www のファイルを URL のパスで返す。
プロキシとしての要求 (要求行が絶対 URL) にも同じように答えるので、
http_proxy=http://127.0.0.1:PORT で ZipDownload の固定 URL をここに向けられる。

使い方: python3 stubs/download_server.py PORT
"""
import functools
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


if __name__ == "__main__":
    folder = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), functools.partial(Handler, directory=folder))
    server.serve_forever()
