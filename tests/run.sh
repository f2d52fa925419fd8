#!/bin/bash
# Starts the page through start.sh, checks each route with curl as a dealer signed in through the stand-in.
cd "$(dirname "$0")/.."
./start.sh || exit 1
trap 'kill $(cat fastcgi.pid nginx.pid)' EXIT
PGPASSWORD=om psql -h 127.0.0.1 -U om -d om -qc "DELETE FROM contracts WHERE token = '87001'; INSERT INTO contracts VALUES ('4', '87001', '500209')"
B=http://127.0.0.1:8080 URL=http://localhost/research/ TITLE=NetNet KEY=QUERY_STRING_KEY_PLACEHOLDER
J=$(mktemp) BODY=$(mktemp) pass=0 fail=0
for i in $(seq 60); do curl -sf -o /dev/null -c $J "$B/stubs/SignIn.aspx?UserId=D7&GroupId=G3" && break; sleep 2; done
open() { curl -s -b $J -o $BODY -w '%{http_code} %{redirect_url}' "$B/src/DetailsInfo.aspx?q=$1"; }
check() { if [[ $2 == $3 ]]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL $1: $2"; fi; }
notice() { check "$1" "$(open "$1") $(grep -c "alert('$TITLE available only\|<script>window.close();" $BODY)" "200  2"; }
check "NSE EQUITIES" "$(open '2|22|ACC|EQUITIES|NSE')" "302 $URL?Id=*&MarketSegmentId=2&TokenNo=ACC"
check "NSE OPTSTK" "$(open '2|35001|ACC|OPTSTK|NSE')" "302 $URL?Id=*&MarketSegmentId=1&TokenNo=ACC"
check "BSE EQUITIES" "$(open '3|500209|INFY|EQUITIES|BSE')" "302 $URL?Id=*&MarketSegmentId=3&TokenNo=500209"
check "BSE OPTSTK" "$(open '4|87001|SYM|OPTSTK|BSE')" "302 $URL?Id=*&MarketSegmentId=8&TokenNo=500209"
notice '2|22|NIFTY|FUTIDX|NSE'
notice '2|22|ACC|EQUITIES|MCX'
notice '2|22|ACC||NSE'
id=$(open '2|22|ACC|EQUITIES|NSE' | sed 's/.*?Id=\([^&]*\).*/\1/')
hex=$(printf '%b' "${id//%/\\x}" | base64 -d | xxd -p | tr -d '\n')
plain=$(echo ${hex:32} | xxd -r -p | openssl enc -d -aes-256-cbc -K "$(printf %s $KEY | sha256sum | cut -c1-64)" -iv ${hex:0:32})
check "sign-on Id" "$plain" "UserID=D7&GroupId=G3&Product=NetNet&SessionID=$(grep ASP.NET_SessionId $J | cut -f7)"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
