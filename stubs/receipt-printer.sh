#!/bin/bash
# 58 mm 小票打印机的替身: 本机 CUPS 的默认队列 receipt, 把每个打印任务写成 PDF 文件。
# 用法: bash stubs/receipt-printer.sh [PDF 路径, 默认 /tmp/receipt.pdf]
set -e
pdf=${1:-/tmp/receipt.pdf}
conf=/etc/cups/cups-files.conf
grep -q '^FileDevice Yes' $conf || echo 'FileDevice Yes' >> $conf
if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
    mkdir -p /run/cups
    cupsd
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
fi
lpadmin -p receipt -E -v "file://$pdf" -m lsb/usr/cupsfilters/Generic-PDF_Printer-PDF.ppd
lpadmin -d receipt
