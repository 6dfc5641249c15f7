#!/usr/bin/env python3
"""Stand-in for the video service that YoutubeProvider talks to (the real one can't be reached
from here). The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so each
request carries the absolute URL the program asked for. It serves, from catalogue.tsv beside it:
the search feed (gdata.youtube.com/feeds/api/videos), the watch page (www.youtube.com/watch),
the video itself (www.youtube.com/get_video) and a thumbnail (i.ytimg.com/vi/ID/default.jpg).
Usage: server.py [PORT]  (default 8123); it binds to 127.0.0.1 only."""
import hashlib, os, sys, time, zlib, struct
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape, quoteattr

HERE = os.path.dirname(os.path.abspath(__file__))
SECRET = os.urandom(8)
RATE = 4 * 1024 * 1024  # bytes a second that a video is sent at, so a long one can be cancelled

def load_catalogue():
    videos = []
    with open(os.path.join(HERE, "catalogue.tsv"), encoding="utf-8") as f:
        for line in f:
            if line.strip() and not line.startswith("#"):
                vid, title, seconds, size = line.rstrip("\n").split("\t")
                videos.append({"id": vid, "title": title, "seconds": int(seconds), "size": int(size)})
    return videos

VIDEOS = load_catalogue()
BY_ID = {v["id"]: v for v in VIDEOS}

def token(vid):
    return hashlib.sha1(SECRET + vid.encode()).hexdigest()[:20]

def thumbnail(vid):
    """A 120x90 PNG of one plain colour taken from the id, with alpha (libgdiplus paints no RGB PNG)."""
    r, g, b = hashlib.md5(vid.encode()).digest()[:3]
    rows = b"".join(b"\0" + bytes((r, g, b, 255)) * 120 for _ in range(90))
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 120, 90, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))

def feed(query, start, count):
    words = query.lower().split()
    found = [v for v in VIDEOS if all(w in v["title"].lower() for w in words)]
    entries = "".join(
        "<entry><title>%s</title><link type='text/html' href='http://www.youtube.com/watch?v=%s'/>"
        "<media:group><media:thumbnail url='http://i.ytimg.com/vi/%s/default.jpg'/></media:group></entry>\n"
        % (escape(v["title"]), v["id"], v["id"]) for v in found[start - 1:start - 1 + count])
    return ("<?xml version='1.0' encoding='UTF-8'?>\n<feed xmlns='http://www.w3.org/2005/Atom' "
            "xmlns:media='http://search.yahoo.com/mrss/'>\n<title>Videos matching: %s</title>\n%s</feed>\n"
            % (escape(query), entries))

def watch_page(v):
    # The query after /watch_fullscreen? ends 18 characters before "var watchGamUrl =".
    return ("<html><head><title>%s</title>\n<meta name=\"title\" content=%s>\n</head><body><script>\n"
            "var fullscreenUrl = '/watch_fullscreen?fs=1&video_id=%s&l=%d&t=%s&hl=en';\n"
            "               var watchGamUrl = null;\n</script></body></html>\n"
            % (escape(v["title"]), quoteattr(v["title"]), v["id"], v["seconds"], token(v["id"])))

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: vs[0] for k, vs in parse_qs(url.query).items()}
        place = url.netloc + url.path
        if place == "gdata.youtube.com/feeds/api/videos":
            body = feed(q.get("vq", ""), int(q.get("start-index", 1)), int(q.get("max-results", 25)))
            return self.answer(200, "application/atom+xml; charset=UTF-8", body.encode())
        if place == "www.youtube.com/watch" and q.get("v") in BY_ID:
            return self.answer(200, "text/html; charset=UTF-8", watch_page(BY_ID[q["v"]]).encode())
        if place == "www.youtube.com/get_video" and q.get("video_id") in BY_ID:
            if q.get("t") != token(q["video_id"]):
                return self.answer(403, "text/plain", b"wrong token\n")
            return self.video(BY_ID[q["video_id"]]["size"])
        parts = url.path.split("/")
        if url.netloc == "i.ytimg.com" and len(parts) == 4 and parts[2] in BY_ID:
            return self.answer(200, "image/png", thumbnail(parts[2]))
        self.answer(404, "text/plain", b"not found\n")

    def answer(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def video(self, size):
        """An FLV header, then filler up to the catalogue's size, sent at RATE."""
        self.send_response(200)
        self.send_header("Content-Type", "video/x-flv")
        self.send_header("Content-Length", str(size))
        self.end_headers()
        filler = memoryview(bytes(65536))
        piece = b"FLV\x01\x05\x00\x00\x00\x09"[:size]
        sent, began = 0, time.monotonic()
        try:
            while piece:
                self.wfile.write(piece)
                sent += len(piece)
                piece = filler[:size - sent]
                time.sleep(max(0, began + sent / RATE - time.monotonic()))
        except (BrokenPipeError, ConnectionResetError):
            pass

    def log_message(self, *args):
        pass

if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8123
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.daemon_threads = True
    print("video service stand-in on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
