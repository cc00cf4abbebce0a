#!/usr/bin/env bash
# Starts the site on 127.0.0.1: the SQL Server stand-in (stubs/SqlServer), the mail server stand-in (stubs/Smtp),
# QQ's sign-in stand-in (stubs/QQLogin), fastcgi-mono-server4 and nginx.
# Prints the URL; Ctrl-C (or SIGTERM) stops them all.
# Settings from the environment: SITE_PORT (8080), FCGI_PORT (9000), DB_PORT (14330), SMTP_PORT (2525), QQ_PORT (8090),
# RUN_DIR (run: logs, nginx files, the database in data/, the mails sent in mail/, the served copy of the site in site/),
# SITE_SRC (BrivaNor/src, the site root that is copied to $RUN_DIR/site on each start).
set -euo pipefail
cd "$(dirname "$0")"
SITE_PORT=${SITE_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
DB_PORT=${DB_PORT:-14330}
SMTP_PORT=${SMTP_PORT:-2525}
QQ_PORT=${QQ_PORT:-8090}
RUN=$(realpath -m "${RUN_DIR:-run}")
SRC=$(realpath "${SITE_SRC:-BrivaNor/src}")
SITE=$RUN/site
STANDIN=stubs/SqlServer/bin/Release/net10.0/SqlServer.dll
SMTP=stubs/Smtp/bin/Release/net10.0/Smtp.dll
QQ=stubs/QQLogin/bin/Release/net10.0/QQLogin.dll

[ -f "$STANDIN" ] || dotnet build -c Release stubs/SqlServer/SqlServer.csproj
[ -f "$SMTP" ] || dotnet build -c Release stubs/Smtp/Smtp.csproj
[ -f "$QQ" ] || dotnet build -c Release stubs/QQLogin/QQLogin.csproj
[ -f BrivaNor/src/bin/BrivaNor.dll ] || dotnet build BrivaNor.slnx

# The served copy: files newer in the source replace theirs, files the site wrote stay.
mkdir -p "$RUN/data" "$RUN/log" "$RUN/nginx" "$SITE"
cp -a -u "$SRC/." "$SITE/"
sed -i -e "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$DB_PORT/g" \
       -e "s#key=\"PageUrl\" value=\"[^\"]*\"#key=\"PageUrl\" value=\"http://localhost:$SITE_PORT\"#" \
       -e "s#value=\"http://127\.0\.0\.1:[0-9]*/weixin-standin\"#value=\"http://127.0.0.1:$SITE_PORT/weixin-standin\"#" \
       -e "s#value=\"http://127\.0\.0\.1:[0-9]*/bank-standin/#value=\"http://127.0.0.1:$SITE_PORT/bank-standin/#" "$SITE/web.config"
sed -e "s#@RUN@#$RUN#g" -e "s#@SITE@#$SITE#g" -e "s#@SITE_PORT@#$SITE_PORT#g" -e "s#@FCGI_PORT@#$FCGI_PORT#g" \
    host/nginx.conf > "$RUN/nginx/nginx.conf"
# The statistics pages (ralraTia) are a second application at /ralraTia, with their own root and bin/.
mkdir -p "$RUN/ralraTia/bin"
cp -a -u ralraTia/src/. "$RUN/ralraTia/" && cp -a -u ralraTia/bin/Debug/net48/*.dll "$RUN/ralraTia/bin/"
sed -i -e "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$DB_PORT/g" "$RUN/ralraTia/web.config"

pids=()
stop() {
    trap - EXIT INT TERM
    [ ${#pids[@]} -eq 0 ] || kill "${pids[@]}" 2>/dev/null || true
    wait || true
}
trap stop EXIT
trap 'exit 130' INT TERM

# wait_for NAME PID TEST: polls TEST until it passes (60 s) while PID lives.
wait_for() {
    for _ in $(seq 600); do
        if eval "$3" 2>/dev/null; then return 0; fi
        kill -0 "$2" 2>/dev/null || { echo "$1 stopped; see $RUN/log" >&2; exit 1; }
        sleep 0.1
    done
    echo "$1 did not start; see $RUN/log" >&2; exit 1
}
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1"); }

dotnet "$STANDIN" --port "$DB_PORT" --data "$RUN/data" --init "BrivaNor=$SRC/MSSQL.txt" >"$RUN/log/sqlserver.log" 2>&1 &
pids+=($!)
wait_for "SQL Server stand-in" $! "grep -q 'listening on' '$RUN/log/sqlserver.log'"

sed -i -e "s#<SMTP_POST>[0-9]*</SMTP_POST>#<SMTP_POST>$SMTP_PORT</SMTP_POST>#" "$SITE/Config/Email.Config"
dotnet "$SMTP" "$SMTP_PORT" "$RUN/mail" >"$RUN/log/smtp.log" 2>&1 &
pids+=($!)
wait_for "mail server stand-in" $! "grep -q 'listening on' '$RUN/log/smtp.log'"

sed -i -e "s#<Url>[^<]*</Url>#<Url>http://127.0.0.1:$QQ_PORT</Url>#" "$SITE/Config/QQLogin.config"
dotnet "$QQ" "$QQ_PORT" >"$RUN/log/qq.log" 2>&1 &
pids+=($!)
# Waits for its log line: a connection made while HttpListener.Start runs can crash the listener.
wait_for "QQ sign-in stand-in" $! "grep -q 'stand-in on' '$RUN/log/qq.log'"

# No file watching: Mono unloads the application at once when web.config changes, killing the request that wrote
# it (the installer's step 3 writes web.config, then creates the tables); the site reads web.config on its next start.
MONO_IOMAP=all MONO_MANAGED_WATCHER=disabled fastcgi-mono-server4 "/applications=/:$SITE,/ralraTia:$RUN/ralraTia" "/socket=tcp:127.0.0.1:$FCGI_PORT" >"$RUN/log/fastcgi.log" 2>&1 &
pids+=($!)
wait_for fastcgi-mono-server4 $! "port_open $FCGI_PORT"

nginx -p "$RUN/nginx" -c "$RUN/nginx/nginx.conf" >"$RUN/log/nginx.log" 2>&1 &
pids+=($!)
wait_for nginx $! "port_open $SITE_PORT"

# localhost: the sub-site logic (BLL SubSites.Host) reads a dotted host such as 127.0.0.1 as sub-site "127".
echo "Site: http://localhost:$SITE_PORT/  (Ctrl-C stops it)"
wait -n "${pids[@]}" || true
echo "a server stopped; see $RUN/log" >&2
exit 1
