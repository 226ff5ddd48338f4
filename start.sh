#!/usr/bin/env bash
# Starts the identity API stand-in (127.0.0.1:5101) and the example host (127.0.0.1:5100), the
# addresses taken from each app's appsettings.json. Ctrl+C stops both.
set -euo pipefail
cd "$(dirname "$0")"

dotnet build stubs/IdentityApi -v q -nologo
dotnet build example/DalleRio.Identity.Example -v q -nologo

dotnet run --no-build --project stubs/IdentityApi &
identity_api=$!
trap 'kill $identity_api 2>/dev/null' EXIT

echo "Open http://127.0.0.1:5100 (password reset links appear in this log)"
ASPNETCORE_ENVIRONMENT=Development dotnet run --no-build --project example/DalleRio.Identity.Example
