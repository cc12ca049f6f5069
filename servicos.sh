#!/usr/bin/env bash
# Starts on this machine what nfp needs: the local PostgreSQL with the licence-server stand-in
# (stubs/licenca) and DraleZo's database (DraleZo/dados), and the state web-service
# stand-in (stubs/sefaz) on 127.0.0.1:18090. SEFAZ_SEGUNDOS sets how long the stand-in keeps a
# file in processing (default 0). Run as root; does nothing that is already running.
set -e
raiz=$(cd "$(dirname "$0")" && pwd)
versao=$(pg_lsclusters -h | awk 'NR==1 {print $1}')
hba=/etc/postgresql/$versao/main/pg_hba.conf
# DraleZo's connection (confprosol.xml) names a user and no password.
if ! grep -q '^host dralezo dralezo 127.0.0.1/32 trust' "$hba"; then
    sed -i '1i host dralezo dralezo 127.0.0.1/32 trust' "$hba"
    [ "$(pg_lsclusters -h | awk 'NR==1 {print $4}')" = online ] && pg_ctlcluster "$versao" main reload
fi
[ "$(pg_lsclusters -h | awk 'NR==1 {print $4}')" = online ] || pg_ctlcluster "$versao" main start
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 < "$raiz/stubs/licenca/licenca.sql" > /dev/null
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 < "$raiz/DraleZo/dados/dralezo.sql" > /dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/18090) 2>/dev/null; then
    pasta=$(mktemp -d /tmp/sefaz.XXXXXX)
    nohup python3 "$raiz/stubs/sefaz/sefaz.py" 18090 "$pasta" "${SEFAZ_SEGUNDOS:-0}" > "$pasta.log" 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/18090) 2>/dev/null && break; sleep 0.1; done
fi
