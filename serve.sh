#!/bin/bash
# Builds and serves the page, with the SQL Server stand-in, until stopped.
cd "$(dirname "$0")"
W=$PWD/src/Projects/RaldaRix/RadComboBox_CS/CS
dotnet build $W && dotnet build stubs/SqlServer || exit 1
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll $W/App_Data/World.sql 1433 & P=$!
fastcgi-mono-server4 /applications=/:$W /socket=tcp:127.0.0.1:9000 & P="$P $!"
nginx -c $PWD/nginx.conf & P="$P $!"
trap 'kill $P' EXIT
wait
