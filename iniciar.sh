#!/usr/bin/env bash
# Builds nfp, starts the services it needs (servicos.sh) and runs it from the folder given
# (default ~/nfp-dados, where it keeps its local database). Argument: ecf (default), mod1 or mod2.
set -e
raiz=$(cd "$(dirname "$0")" && pwd)
dotnet build "$raiz/nfp/nfp.csproj" -nologo -v q
"$raiz/servicos.sh"
pasta=${NFP_PASTA:-$HOME/nfp-dados}
mkdir -p "$pasta" && cd "$pasta"
export MONO_IOMAP=all LANG=pt_BR.UTF-8
janela=${1:-ecf}
[ -n "$DISPLAY" ] && exec mono "$raiz/nfp/bin/Debug/net48/nfp.exe" "$janela"
exec xvfb-run -a mono "$raiz/nfp/bin/Debug/net48/nfp.exe" "$janela"
