#!/usr/bin/env bash
# Starts one DalbeTro program as its users run it: bash start.sh FreeDict|Hangman|Scramble|Bobzee|Bobbage
set -eu
here=$(cd "$(dirname "$0")" && pwd)
case "${1:-}" in
  FreeDict) dir=FreeDict ;; Hangman) dir=Hangman ;; Scramble) dir=Scramble ;;
  Bobzee) dir=Bobzee ;; Bobbage) dir=Bobbage ;;
  *) echo "usage: bash start.sh FreeDict|Hangman|Scramble|Bobzee|Bobbage" >&2; exit 2 ;;
esac
exe=$here/$dir/bin/Debug/net48/$1.exe
for project in "$here/$dir/$1.csproj" "$here/stubs/helpViewer/helpViewer.csproj"; do
  dotnet build "$project" -nologo -v quiet >/dev/null || { echo "build failed: $project" >&2; exit 1; }
done
source "$here/device.sh"
# The games name their help pages relative to the folder they run in: the game's own.
cd "$(dirname "$exe")"
exec mono "$exe"
