#!/usr/bin/env bash
# Starts the channel database (PostgreSQL, installed when missing) with the schema and sample setup rows, the MyValue API
# replacement and the host stand-in, all on 127.0.0.1, and prints their addresses. Ctrl-C stops them.
set -euo pipefail
cd "$(dirname "$0")"
connection=$(scripts/database.sh backend stubs/CommerceScaleUnit/sample-setup.sql)
dotnet build stubs/CommerceScaleUnit/CommerceScaleUnit.csproj -v q -nologo
dotnet build stubs/MyValueApi/MyValueApi.csproj -v q -nologo
trap 'kill $(jobs -p) 2>/dev/null' EXIT
(cd stubs/MyValueApi && exec dotnet bin/Debug/net10.0/MyValueApi.dll) &
(cd stubs/CommerceScaleUnit && exec dotnet bin/Debug/net10.0/CommerceScaleUnit.dll --CommerceRuntime:ConnectionString="$connection") &
for _ in $(seq 60); do
    curl -s -o /dev/null http://127.0.0.1:5080/Commerce/WELVEVIKCommerceSetup/getdataParameters -X POST && break
    sleep 1
done
echo "Channel database: $connection"
echo "MyValue API replacement: http://127.0.0.1:5081"
echo "Host (point-of-sale calls): http://127.0.0.1:5080/Commerce/{RoutePrefix}/{method}, host requests: /Runtime/{request type}"
wait
