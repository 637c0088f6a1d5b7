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
"${ECRAN[@]}" dotnet test IHM_capteurs.sln --logger "trx;LogFileName=resultats.trx" --results-directory TestResults "$@"
rc=$?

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
