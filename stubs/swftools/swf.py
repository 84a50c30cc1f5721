#!/usr/bin/env python3
# Stand-in for SWFTools' pdf2swf, gif2swf, jpeg2swf and png2swf (not packaged for Debian),
# copied into Tools under those four names: it writes a placeholder .swf for its input, and
# pdf2swf writes one per PDF page where the output name holds the % pattern.
# Paths may come with Windows separators.
import os, re, sys

SWF = b'FWS\x0a\x11\x00\x00\x00\x00\x00\x0c\x01\x00\x40\x00\x00\x00'
args = [a.replace('\\', '/') for a in sys.argv[1:]]
source, output = args[0], args[args.index('-o') + 1]
with open(source, 'rb') as f:
    data = f.read()
pages = 1
if os.path.basename(sys.argv[0]).startswith('pdf2swf'):
    pages = len(re.findall(rb'/Type\s*/Page(?![a-zA-Z])', data))
    if pages == 0:
        sys.exit('pdf2swf: no pages in ' + source)
os.makedirs(os.path.dirname(output) or '.', exist_ok=True)
for page in range(1, pages + 1):
    with open(output.replace('%', str(page)), 'wb') as f:
        f.write(SWF)
