#!/usr/bin/env bash
# Construit les bibliothèques, le remplaçant du serveur multicanal et les tests, puis lance les
# tests xunit (net48 sous Mono, sous Xvfb quand il n'y a pas d'écran). Finit par "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"

# Sans écran, tout le script tourne sous un seul Xvfb, sans remise à zéro quand le dernier client
# part (sinon la classe suivante peut tomber sur le serveur en cours de remise à zéro).
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" "$0" "$@"
fi
rm -rf TestResults
dotnet build IHM_capteurs.sln || exit 1
# Les tests tournent avec un HOME neuf : registre émulé de Mono et mémoire des dialogues de fichiers
# (~/.mono/mwf_config) vides à chaque passage.
# Chaque classe de tests tourne dans son propre processus : les applis du programme sont des
# singletons, qu'une classe laisserait liés au serveur d'une autre.
HOME_TESTS=$(mktemp -d)
# Le dialogue de fichiers de Mono s'ouvre sur le Bureau du HOME : il doit exister.
mkdir -p "$HOME_TESTS/Desktop"
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
CLASSES=$(grep -l '\[Fact' tests/IHM_capteurs.Tests/*.cs | xargs grep -h -o 'public \(sealed \)\?class [A-Za-z0-9_]*Tests\b' | awk '{print $NF}' | sort -u)
rc=0
passed=0
failed=0
for classe in $CLASSES; do
    trx="resultats_$classe.trx"
    HOME="$HOME_TESTS" timeout 1200 dotnet test tests/IHM_capteurs.Tests/IHM_capteurs.Tests.csproj --no-build \
        --filter "FullyQualifiedName~IHM_capteurs.Tests.$classe." --logger "trx;LogFileName=$trx" --results-directory TestResults "$@" || rc=1
    if [ -f "TestResults/$trx" ]; then
        compteurs=$(grep -o '<Counters [^>]*' "TestResults/$trx")
        passed=$((passed + $(sed -n 's/.* passed="\([0-9]*\)".*/\1/p' <<< "$compteurs")))
        failed=$((failed + $(sed -n 's/.* failed="\([0-9]*\)".*/\1/p' <<< "$compteurs")))
    else
        echo "$classe : aucun résultat (arrêtée après 20 min ?)"
        failed=$((failed + 1))
    fi
done
rm -rf "$HOME_TESTS"
echo "$passed passed, $failed failed"
if [ "$failed" != 0 ] || [ "$passed" = 0 ]; then rc=1; fi
exit $rc
