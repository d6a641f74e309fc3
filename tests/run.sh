#!/bin/bash
# 两个任务的测试: 打印小票; 打印出错时弹出 打印出错 提示框。
cd "$(dirname "$0")/.." || exit 1
[ -n "$DISPLAY" ] || exec xvfb-run -a bash "$0"
dotnet build src/Project1 -c Release -v q -nologo || exit 1
bash stubs/receipt-printer.sh 2>/dev/null || exit 1
bin=src/Project1/bin/Release/net48
pdf=/tmp/receipt.pdf
passed=0
failed=0

idle()
{
    for i in $(seq 60); do [ -z "$(lpstat -o)" ] && return; sleep 0.5; done
}

print_job()
{
    rm -f $pdf
    (cd $bin && timeout 60 mono Project1.exe) || return 1
    idle
    # 纸宽 58 毫米: 看 CUPS 收到的 PostScript 文档
    grep -aq '^%%DocumentMedia: 58x' "$(ls -t /var/spool/cups/d* | head -1)" || return 1
    text=$(pdftotext $pdf - | tr -s ' \n\f' ' ') || return 1
    while read -r line; do
        [[ -z $line || $text == *"$(echo $line)"* ]] || return 1
    done < <(iconv -f gb2312 $bin/Resource/print.txt)
}

print_error()
{
    rm -f $pdf
    (cd $bin && CUPS_SERVER=/nonexistent/cups.sock timeout 60 mono Project1.exe) &
    timeout 30 xdotool search --sync --name '^OK$' >/dev/null || { wait; return 1; }
    xdotool key Return
    wait $! || return 1
    idle
    [ ! -e $pdf ]
}

for t in print_job print_error; do
    if $t; then passed=$((passed + 1)); echo "ok $t"; else failed=$((failed + 1)); echo "FAIL $t"; fi
done
echo "$passed passed, $failed failed"
[ $failed = 0 ]
