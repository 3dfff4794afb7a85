#!/bin/sh
# Stand-in for the receipt printer: a CUPS queue named Receipt with the cups-pdf driver, made the
# default printer, so that printing writes a PDF to $HOME/PDF. Needs cups and printer-driver-cups-pdf.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
lpadmin -p Receipt -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d Receipt
