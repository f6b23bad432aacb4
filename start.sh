#!/usr/bin/env bash
# Starts the launcher with its stand-ins: the weather service on 127.0.0.1 (reached through
# http_proxy), the device-state file in DEVICE_STATE, and MONO_IOMAP for the phone's backslash
# paths, on the X display in DISPLAY, or on Xvfb at 480x640 when there is none.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
export DEVICE_STATE="$(realpath -m "${DEVICE_STATE:-$here/stubs/device-state.txt}")"
export FORECAST="$(realpath -m "${FORECAST:-$here/stubs/forecast.txt}")"
cd "$here"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 480x640x24" "$here/start.sh" "$@"; fi
dotnet build src/FlipSlide.csproj -nologo -v q
dotnet build stubs/WeatherService/WeatherService.csproj -nologo -v q
port="${WEATHER_PORT:-8089}"
mono stubs/WeatherService/bin/Debug/net48/WeatherService.exe "$port" "$FORECAST" &
weather=$!
trap 'kill $weather' EXIT
for i in $(seq 100); do (echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
mkdir -p "/Windows/Start Menu/Programs"
MONO_IOMAP=all http_proxy="http://127.0.0.1:$port" mono src/bin/Debug/net48/FlipSlide.exe
