#!/usr/bin/env bash
# Runs Update.exe against a copy of stubs/repo served on 127.0.0.1, while a process named MabelHUB runs.
cd "$(dirname "$0")/.."
t=$(mktemp -d); pass=0; fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
cp -r stubs/repo "$t/repo"; sed -i 's/$/\r/' "$t/repo/Files.list"
python3 -m http.server 8766 --bind 127.0.0.1 --directory "$t/repo" > /dev/null 2>&1 & server=$!
trap 'kill $server; rm -rf "$t"' EXIT
export XDG_CONFIG_HOME=$t/config MABELHUB_REPO_URL=http://127.0.0.1:8766/
app="$XDG_CONFIG_HOME/Example Vendor/MabelHUB"
cp /bin/sleep "$t/MabelHUB"; "$t/MabelHUB" 2 & hub=$!
out=$(mono Update.exe); rc=$?
check "waits while MabelHUB runs" '! kill -0 $hub 2> /dev/null'
check "installs each listed file" 'cmp "$t/repo/MabelHUB.exe" "$app/MabelHUB.exe" && cmp "$t/repo/Version.txt" "$app/Version.txt"'
check "starts MabelHUB and exits 0" '[ "$rc$out" = "0MabelHUB started" ]'
echo 2.0 > "$t/repo/Version.txt"
mono Update.exe > /dev/null
check "replaces a changed file" 'cmp "$t/repo/Version.txt" "$app/Version.txt"'
echo "$pass passed, $fail failed"
((fail == 0))
