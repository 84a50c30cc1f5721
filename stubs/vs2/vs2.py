#!/usr/bin/env python3
# Stand-in for the vs2 media server (Tools/vs2/vs2.exe), a streaming server that can't be had
# here: it reads the conf that Vs2Helper writes and listens on its port on 127.0.0.1, taking
# and closing connections. It records nothing.
import socket, sys

conf = dict(line.split('=', 1) for line in open(sys.argv[1].replace('\\', '/')).read().splitlines() if '=' in line)
server = socket.socket()
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(('127.0.0.1', int(conf['port'])))
server.listen(5)
print('vs2 stand-in: listening on 127.0.0.1:%s, recording folder %s' % (conf['port'], conf.get('recordDir')), flush=True)
while True:
    connection, _ = server.accept()
    connection.close()
