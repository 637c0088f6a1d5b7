#!/usr/bin/env bash
# Construit les bibliothèques, le remplaçant du serveur multicanal et les tests, puis lance les
# tests xunit (net48 sous Mono, sous Xvfb quand il n'y a pas d'écran). Finit par "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"

rm -rf TestResults
ECRAN=()
if [ -z "${DISPLAY:-}" ]; then
    ECRAN=(xvfb-run -a)
fi
dotnet build IHM_capteurs.sln || exit 1
# Les tests tournent avec un HOME neuf : registre émulé de Mono et mémoire des dialogues de fichiers
# (~/.mono/mwf_config, dont l'historique de noms de fichiers bloque le dialogue) vides à chaque passage.
HOME_TESTS=$(mktemp -d)
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$HOME_TESTS" "${ECRAN[@]}" dotnet test IHM_capteurs.sln --no-build --logger "trx;LogFileName=resultats.trx" --results-directory TestResults "$@"
rc=$?
rm -rf "$HOME_TESTS"

trx=TestResults/resultats.trx
if [ -f "$trx" ]; then
    compteurs=$(grep -o '<Counters [^>]*' "$trx")
    passed=$(sed -n 's/.* passed="\([0-9]*\)".*/\1/p' <<< "$compteurs")
    failed=$(sed -n 's/.* failed="\([0-9]*\)".*/\1/p' <<< "$compteurs")
    echo "${passed:-0} passed, ${failed:-0} failed"
    if [ "${failed:-0}" != 0 ] && [ $rc = 0 ]; then rc=1; fi
else
    echo "0 passed, 0 failed (aucun résultat de test)"
    if [ $rc = 0 ]; then rc=1; fi
fi
exit $rc
