#!/usr/bin/env python3
# Stand-in for the RadioBox station service (port 80: lists, edits, mail, billing, version, token,
# update) and the stations' stream servers (port 8000: endless silent MP3 with ICY titles).
# State: data/ is copied at each start to state/ (or $RADIOBOX_SERVICE_STATE); all work goes there.
import datetime, hashlib, io, json, os, re, shutil, threading, time, zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
STATE = os.environ.get('RADIOBOX_SERVICE_STATE') or os.path.join(HERE, 'state')
TITLE_SECONDS = float(os.environ.get('RADIOBOX_TITLE_SECONDS', 4))
UNKNOWN_AREAL = 'яяяunknownareal'
FRAME = b'\xff\xfb\x90\x44' + bytes(413)
lock = threading.Lock()


def path(n): return os.path.join(STATE, n)


def read(n):
    with open(path(n), encoding='utf-8') as f: return f.read()


def lines(n): return [l.strip() for l in read(n).split('\n') if l.strip()]


def write(n, ls):
    with open(path(n), 'w', encoding='utf-8') as f: f.write(''.join(l + '\n' for l in ls))


def drop(n, match):
    ls = lines(n)
    for i, l in enumerate(ls):
        if match(l): del ls[i]; return write(n, ls)


def token():
    day = datetime.datetime.now(datetime.timezone(datetime.timedelta(hours=3))).strftime('%Y%m%d')
    return hashlib.md5(('radiobox' + day).encode()).hexdigest()[:16]


def top_line(v):
    # top.php gets country|areal|city|title|url, or parts of a display key "Title (City - Areal, Country)"
    f = v.split('|')
    m = len(f) == 2 and re.match(r'(.*) \((.*), (.*)\)$', f[0])
    if m: f = [m[2], m[3], m[1], f[1]]
    if len(f) == 4:
        c, _, a = f[0].partition(' - ')
        f = [f[1], a or UNKNOWN_AREAL, c, f[2], f[3]]
    return '|'.join(f)


class Handler(BaseHTTPRequestHandler):
    def reply(self, body, code=200, ctype='text/plain; charset=utf-8'):
        body = body.encode() if isinstance(body, str) else body
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


class Service(Handler):
    def do_GET(self):
        u = urlsplit(self.path)
        p = unquote(u.path).lstrip('/')
        p = p[17:] if p.startswith('myprogs/radiobox/') else p
        a = {k: unquote(v) for k, _, v in (x.partition('=') for x in re.split(r'&(?=\w+=)', u.query))}
        if self.command == 'POST':
            body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8', 'replace')
            if 'urlencoded' in self.headers.get('Content-Type', ''): a.update(parse_qsl(body, True))
            else: a['body'] = body
        a = {k: v.replace('AMPERSAND', '&') for k, v in a.items() if k}
        v = unquote(u.query.partition('=')[2]).replace('AMPERSAND', '&').strip()
        with lock: r = self.service(p, a, v)
        if r is None: self.reply('not found', 404)
        else: self.reply(*r) if isinstance(r, tuple) else self.reply(r)

    do_POST = do_GET

    def service(self, p, a, v):
        f = v.split('|')
        if p == '_test/paid':
            if a.get('code') and a['code'] not in lines('paid'): write('paid', lines('paid') + [a['code']])
        elif p.startswith('pp/'):
            c = p.split('/')[1]
            ls = lines('paid')
            return c + '\n' + ''.join(l[len(c) + 1:] + '\n' for l in ls if l.startswith(c + '|')) if c in ls else ''
        elif p == 'pp.php':
            l = a.get('pp', '') + '|' + a.get('ppu', '')
            if a.get('pp') in lines('paid') and l not in lines('paid'): write('paid', lines('paid') + [l])
        elif p == 'token': return token()
        elif p == 'sendmail.php':
            with open(path('outbox.txt'), 'a', encoding='utf-8') as o: o.write(json.dumps(a, ensure_ascii=False) + '\n')
        elif p == 'radiobox.php':
            b = io.BytesIO()
            with zipfile.ZipFile(b, 'w') as z:
                z.writestr('RadioBox/readme.txt', 'RadioBox %s (%s)\n' % (read('version').strip(), a.get('lang', '')))
            return b.getvalue(), 200, 'application/zip'
        elif p == 'useragent.php':
            ls = lines('ualist')
            write('ualist', ls + [l.strip() for l in v.split('\n') if l.strip() and l.strip() not in ls])
        elif p in ('unchecked.php', 'top.php'):
            n = p[:-4]
            write(n, lines(n) + [top_line(v) if n == 'top' else v])
        elif p == 'common.php' and len(f) == 5:
            write('en', lines('en') + [f[0], '||' + f[1], '|' + f[2], f[3] + '|' + f[4]])
        elif p == 'uncheckeda.php':
            old, _, new = v.partition('||')
            ls = lines('unchecked')
            if old in ls: ls[ls.index(old)] = new
            else: ls.append(new)
            write('unchecked', ls)
        elif p in ('uncheckedel.php', 'topdel.php'): drop('top' if p[0] == 't' else 'unchecked', lambda l: l == v)
        elif p == 'commondel.php': drop('en', lambda l: '|' in l and l[0] != '|' and l.split('|')[-1] == v)
        elif '/' not in p and p[:1] not in ('', '.') and os.path.isfile(path(p)): return read(p)
        elif not p.endswith('.php'): return None
        return ''


class Stream(Handler):
    def do_GET(self):
        u = urlsplit(self.path)
        name = u.path.lstrip('/')
        if name.endswith(('.m3u', '.pls')) and '/' not in name and os.path.isfile(path(name)):
            return self.reply(read(name), ctype='audio/x-mpegurl' if name.endswith('.m3u') else 'audio/x-scpls')
        for l in lines('streams'):
            url, title, genre, *songs = l.split('|')
            if url.partition('/')[2] == name: break
        else: return self.reply('not found', 404)
        if url.startswith('eu7.101.ru') and 'tok=' + token() not in u.query.split('&'):
            return self.reply('forbidden', 403)
        meta = self.headers.get('Icy-MetaData') == '1'
        self.send_response(200)
        for k, x in (('Content-Type', 'audio/mpeg'), ('icy-name', title), ('icy-genre', genre), ('icy-br', '128')):
            self.send_header(k, x)
        if meta: self.send_header('icy-metaint', '8192')
        self.end_headers()
        t0, sent, left, last = time.time(), 0, 8192, None
        try:
            while True:
                due = int((time.time() - t0 + 2) * 38.28)
                data = FRAME * (due - sent)
                sent = max(sent, due)
                while meta and len(data) >= left:
                    song = songs[int((time.time() - t0) / TITLE_SECONDS) % len(songs)]
                    b = ("StreamTitle='%s';" % song).encode() if song != last else b''
                    n = -(-len(b) // 16)
                    self.wfile.write(data[:left] + bytes([n]) + b.ljust(n * 16, b'\0'))
                    data, left, last = data[left:], 8192, song
                left -= len(data)
                self.wfile.write(data)
                time.sleep(0.1)
        except OSError:
            pass


if __name__ == '__main__':
    shutil.copytree(os.path.join(HERE, 'data'), STATE, dirs_exist_ok=True)
    for n in ('paid', 'outbox.txt'): open(path(n), 'w').close()
    streams = ThreadingHTTPServer(('127.0.0.1', int(os.environ.get('RADIOBOX_STREAM_PORT', 8000))), Stream)
    service = ThreadingHTTPServer(('127.0.0.1', int(os.environ.get('RADIOBOX_SERVICE_PORT', 80))), Service)
    threading.Thread(target=streams.serve_forever, daemon=True).start()
    service.serve_forever()
