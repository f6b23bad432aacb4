#!/usr/bin/env bash
# Starts the launcher with its stand-ins: the weather service on 127.0.0.1 (reached through
# http_proxy), the device-state file in DEVICE_STATE, and MONO_IOMAP for the phone's backslash
# paths, on the X display in DISPLAY, or on Xvfb at 480x640 when there is none.
set -euo pipefail
cd "$(dirname "$0")"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 480x640x24" "$PWD/start.sh" "$@"; fi
dotnet build src/FlipSlide.csproj -nologo -v q
dotnet build stubs/WeatherService/WeatherService.csproj -nologo -v q
export DEVICE_STATE="${DEVICE_STATE:-$PWD/stubs/device-state.txt}"
port="${WEATHER_PORT:-8089}"
mono stubs/WeatherService/bin/Debug/net48/WeatherService.exe "$port" "${FORECAST:-stubs/forecast.txt}" &
weather=$!
trap 'kill $weather' EXIT
for i in $(seq 100); do (echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
mkdir -p "/Windows/Start Menu/Programs"
MONO_IOMAP=all http_proxy="http://127.0.0.1:$port" mono src/bin/Debug/net48/FlipSlide.exe
