#!/usr/bin/env python3
# Stand-in for the AlnoMex portal, a web service that can't be had here: sign-in (Login,
# TokenCheck, LogOut), the install report and the update list. The program reaches it through
# http_proxy, so each request names the portal's full address as its path.
# Usage: portal.py PORT [ACCOUNTS [UPDATE_LIST [TOKENS]]]
#   ACCOUNTS: lines "name:password:real name" (default accounts.txt beside this file)
#   UPDATE_LIST: the remote file list served as .../update/UpdateList.xml (default beside this file)
#   TOKENS: where issued tokens are kept between runs (default ~/.alnomex-portal-tokens.json)
import hashlib, http.server, json, os, secrets, sys, urllib.parse
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1])
ACCOUNTS = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, 'accounts.txt')
UPDATE_LIST = sys.argv[3] if len(sys.argv) > 3 else os.path.join(HERE, 'UpdateList.xml')
TOKENS = sys.argv[4] if len(sys.argv) > 4 else os.path.expanduser('~/.alnomex-portal-tokens.json')


def accounts():
    result = {}
    with open(ACCOUNTS, encoding='utf-8') as f:
        for uid, line in enumerate(l.rstrip('\n') for l in f if l.strip()):
            name, password, realname = line.split(':', 2)
            result[name] = (uid + 1, hashlib.md5(password.encode('utf-8')).hexdigest().upper(), realname)
    return result


def tokens():
    if not os.path.exists(TOKENS):
        return {}
    with open(TOKENS) as f:
        return json.load(f)


def keep(issued):
    with open(TOKENS, 'w') as f:
        json.dump(issued, f)


def error(code, explain):
    return '<root><errcode>%d</errcode><explain>%s</explain></root>' % (code, escape(explain))


class Portal(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def reply(self, status, body):
        data = body.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if urllib.parse.urlsplit(self.path).path.endswith('/update/UpdateList.xml') and os.path.exists(UPDATE_LIST):
            with open(UPDATE_LIST, encoding='utf-8') as f:
                return self.reply(200, f.read())
        self.reply(404, error(404, 'not found'))

    def do_POST(self):
        path = urllib.parse.urlsplit(self.path).path
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        form = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        issued = tokens()
        if path.endswith('/proact/Login'):
            account = accounts().get(form.get('name', ''))
            if account is None or account[1] != form.get('pass', '').upper():
                return self.reply(200, error(1001, '用户名或密码错误'))
            token = secrets.token_hex(16)
            issued[token] = form['name']
            keep(issued)
            self.reply(200, '<root><uid>%d</uid><realname>%s</realname><token>%s</token></root>' % (account[0], escape(account[2]), token))
        elif path.endswith('/proact/TokenCheck'):
            name = issued.get(form.get('token', ''))
            if name is None:
                return self.reply(200, error(1002, '登录已失效，请重新登录'))
            self.reply(200, '<root><name>%s</name></root>' % escape(name))
        elif path.endswith('/proact/LogOut'):
            issued.pop(form.get('token', ''), None)
            keep(issued)
            self.reply(200, '<root><result>ok</result></root>')
        elif path.endswith('/robot/collect/install'):
            print('portal stand-in: install report pc=%s os=%s sv=%s' % (form.get('pc'), form.get('os'), form.get('sv')), flush=True)
            self.reply(200, '<root><result>ok</result></root>')
        else:
            self.reply(404, error(404, 'not found'))


http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Portal).serve_forever()
