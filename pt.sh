#!/usr/bin/env bash
# PredictiveTyper's commands (run from anywhere):
#   bash pt.sh setup                  install what a bare Debian machine lacks
#   bash pt.sh test                   build everything and run the tests
#   bash pt.sh start [file]           start PredictiveTyper (needs a display: DISPLAY or Xvfb)
#   bash pt.sh updater                start the updater, update.exe
#   bash pt.sh server PORT FOLDER     start the update server stand-in
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all

# mono reads the page size from the default printer: a PDF printer (CUPS) stands for it.
printer() {
    pgrep -x cupsd > /dev/null || cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r > /dev/null 2>&1 && break; sleep 1; done
    if ! lpstat -p PDF > /dev/null 2>&1; then
        lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
        lpoptions -d PDF > /dev/null
    fi
}

case "$1" in
    setup)
        apt-get update -q
        apt-get install -y -q mono-devel libgdiplus xvfb xauth xdotool imagemagick gcc \
            cups printer-driver-cups-pdf fonts-liberation
        cp .ci/fonts-arial.conf /etc/fonts/conf.d/99-predictivetyper-arial.conf
        fc-cache -f > /dev/null
        ;;
    test)
        dotnet build PredictiveTyper.slnx
        printer
        xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/bin/xunit.console.exe tests/bin/PredictiveTyper.Tests.dll -parallel none -noappdomain
        ;;
    start)
        printer
        mono bin/stubs/browser.exe --register
        # As on Windows, other programs (update.exe) must see a process named PredictiveTyper:
        # mono names a process after its runtime's file, so a copy of it runs the program.
        [ -x bin/PredictiveTyper ] || cp "$(readlink -f "$(command -v mono)")" bin/PredictiveTyper
        exec bin/PredictiveTyper bin/PredictiveTyper.exe "${@:2}"
        ;;
    updater)
        exec mono bin/update.exe
        ;;
    server)
        exec mono bin/stubs/UpdateServer.exe "$2" "$3"
        ;;
    *)
        sed -n 2,7p "$0"
        exit 2
        ;;
esac
