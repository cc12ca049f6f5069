#!/usr/bin/env bash
# Builds everything, starts the services (servicos.sh) and runs the tests under Mono and Xvfb.
set -e -o pipefail
raiz=$(cd "$(dirname "$0")" && pwd)
dotnet build "$raiz/tests/nfp.Tests.csproj" -nologo -v q
"$raiz/servicos.sh"
cd "$raiz/tests/bin/Debug/net48"
saida=$(mktemp)
status=0
MONO_IOMAP=all LANG=pt_BR.UTF-8 xvfb-run -a mono xunit.console.exe nfp.Tests.dll -noshadow "$@" 2>&1 | tee "$saida" || status=$?
resumo=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$saida" | tail -1)
if [ -n "$resumo" ]; then
    set -- $(echo "$resumo" | tr -dc '0-9 ')
    echo "$(($1 - $2 - $3)) passed, $(($2 + $3)) failed"
fi
rm -f "$saida"
exit $status
