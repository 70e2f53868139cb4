#!/usr/bin/env bash
# Quarimex, modulo de reportes r$$: compila y levanta MariaDB, el stand-in de SQL Server y el host web
# (fastcgi-mono-server4 detras de nginx), todo en 127.0.0.1.
#   ./run.sh start   deja el programa corriendo e imprime la URL de inicio de sesion (Ctrl-C lo detiene)
#   ./run.sh test    lo levanta, corre las pruebas de tests/ y lo detiene
set -euo pipefail
cd "$(dirname "$0")"
TOP=$PWD
RUN=${QX_RUN:-/tmp/quarimex-run}
URL=http://127.0.0.1:8080

X0_Compila() {
  dotnet build Quarimex.csproj -nologo -v q
  dotnet build stubs/sqlserver/QuarimexSqlStandIn.csproj -nologo -v q -o "$RUN/sqlserver"
  for f in stubs/kernel/*.aspx; do ln -sf "$TOP/$f" web/; done
}

X1_Espera() { # comando que debe responder, segundos
  for _ in $(seq "$2"); do if eval "$1" >/dev/null 2>&1; then return 0; fi; sleep 1; done
  echo "no arranco: $1" >&2; return 1
}

A0_Arranca() {
  pkill -f "$RUN/" 2>/dev/null || true
  rm -rf "$RUN"; mkdir -p "$RUN"
  X0_Compila
  mariadb-install-db --datadir="$RUN/db" --auth-root-authentication-method=normal > "$RUN/mariadb.log" 2>&1
  mariadbd --datadir="$RUN/db" --socket="$RUN/db.sock" --port=3307 --bind-address=127.0.0.1 --user=root \
           --pid-file="$RUN/db.pid" >> "$RUN/mariadb.log" 2>&1 &
  X1_Espera "mariadb-admin -S '$RUN/db.sock' -uroot ping" 60
  mariadb -S "$RUN/db.sock" -uroot < db/quarimex.sql
  mariadb -S "$RUN/db.sock" -uroot < db/semilla.sql
  dotnet "$RUN/sqlserver/QuarimexSqlStandIn.dll" 14330 "Server=127.0.0.1;Port=3307;Database=quarimex\$2013" > "$RUN/sqlserver.log" 2>&1 &
  X1_Espera "grep -q listening '$RUN/sqlserver.log'" 60
  sed -e "s|@RUN@|$RUN|g" -e "s|@WEB@|$TOP/web|g" host/nginx.conf > "$RUN/nginx.conf"
  (cd "$RUN" && exec fastcgi-mono-server4 /applications=/:"$TOP/web/" /socket=tcp:127.0.0.1:9000 > "$RUN/mono.log" 2>&1) &
  nginx -c "$RUN/nginx.conf" &
  X1_Espera "curl -sf $URL/quarimex_k_inises.aspx" 120
}

A1_Detiene() {
  kill $(jobs -p) 2>/dev/null || true
  pkill -f "$RUN/" 2>/dev/null || true
  pkill -f "fastcgi-mono-server4.exe /applications=/:$TOP/web/" 2>/dev/null || true
}

case "${1:-}" in
  start)
    trap A1_Detiene EXIT
    A0_Arranca
    echo "Quarimex listo. Inicio de sesion: $URL/quarimex_k_inises.aspx (usuario 1, nombre Administrador)"
    wait ;;
  test)
    trap A1_Detiene EXIT
    A0_Arranca
    QX_URL=$URL QX_DB="Server=127.0.0.1;Port=3307;Database=quarimex\$2013;User ID=quarimex;Password=quarimex" \
      dotnet test tests/Quarimex.Tests.csproj -nologo ;;
  *) echo "uso: $0 start|test" >&2; exit 2 ;;
esac
