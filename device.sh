# Sets up this machine as the Pocket PC the games are made for; sourced by start.sh and test.sh.
# A 240x320 screen (Xvfb) with a window manager, Tahoma, and the device's owner name.
fonts=/usr/local/share/fonts
if [ ! -e "$fonts/tahoma.ttf" ]; then
  mkdir -p "$fonts"
  ln -sf /usr/share/wine/fonts/tahoma.ttf /usr/share/wine/fonts/tahomabd.ttf "$fonts/"
  fc-cache -f >/dev/null
fi
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:${DALBETRO_DISPLAY:-7}
  if ! xdpyinfo >/dev/null 2>&1; then
    Xvfb "$DISPLAY" -screen 0 240x320x24 -nolisten tcp >/dev/null 2>&1 &
    for i in $(seq 50); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.1; done
    matchbox-window-manager -use_titlebar yes >/dev/null 2>&1 &
  fi
fi
export MONO_HELP_VIEWER=${MONO_HELP_VIEWER:-$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/stubs/helpViewer/bin/Debug/net48/helpViewer.exe}
# The owner name is a setting of the device (Settings > Owner Information), not a registration.
csharp -e 'Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"ControlPanel\Owner").SetValue("Owner", "Pocket PC Owner");' >/dev/null
