#!/bin/bash
# Works the running page as a browser does, for each of its jobs; prints "N passed, N failed".
cd "$(dirname "$0")/.."
stop()
{
    kill $(cat *.pid 2> /dev/null) 2> /dev/null
    [ -f mariadb.pid ] && tail --pid="$(cat mariadb.pid)" -f /dev/null
    rm -f *.pid
}
trap stop EXIT
./start.sh > start.log 2>&1 || { cat start.log; exit 1; }
url=http://127.0.0.1:8080/system_setting.aspx
pass=0
fail=0
sql() { mysql -N posmysql -e "$1"; }
check() { if [[ "$2" == *"$3"* ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1"; fi; }
field() { grep -o "id=\"$2\" value=\"[^\"]*\"" "$1" | sed 's/.*value="//;s/"$//'; }
post()
{
    curl -s "$url" --data-urlencode "__VIEWSTATE=$(field "$1" __VIEWSTATE)" \
        --data-urlencode "__EVENTVALIDATION=$(field "$1" __EVENTVALIDATION)" \
        --data-urlencode "tbcompanycode=$2" --data-urlencode "tbcompanyname=$3" \
        --data-urlencode "tbsystemcode=$4" --data-urlencode "btnsubmit=$(grep -o 'value="[^"]*" id="btnsubmit"' "$1" | cut -d'"' -f2)"
}
for i in 1 2 3; do curl -sf "$url" > /dev/null && break; sleep 5; done
sql "DELETE FROM ponta_systemsetting;"
curl -s "$url" > add.html
check "view empty: button reads Add" "$(cat add.html)" 'value="Add" id="btnsubmit"'
post add.html C01 "Joe's Shop" S1 > added.html
check "add: alert" "$(cat added.html)" "alert('Add data successful.')"
check "add: row stored as typed" "$(sql "SELECT * FROM ponta_systemsetting;")" "C01	Joe's Shop	S1"
check "add, submit again: updates the row" "$(post added.html C01 "Joe's Shop" S1)" "alert('Update data successful.')"
curl -s "$url" > update.html
check "view row: boxes hold it" "$(grep -o 'value="[^"]*" name="tb' update.html | tr '\n' ' ')" 'value="C01" name="tb value="Joe&#39;s Shop" name="tb value="S1" name="tb'
check "view row: button reads Update" "$(cat update.html)" 'value="Update" id="btnsubmit"'
check "update: alert" "$(post update.html C02 Shop2 S2)" "alert('Update data successful.')"
check "update: row rewritten" "$(sql "SELECT * FROM ponta_systemsetting;")" "C02	Shop2	S2"
sql "RENAME TABLE ponta_systemsetting TO ponta_systemsetting_off;"
check "view unreachable: alert" "$(curl -s "$url")" "alert('Database connection failed.')"
check "add unreachable: alert" "$(post add.html C03 Shop3 S3)" "alert('Add data failed.')"
check "update unreachable: alert" "$(post update.html C03 Shop3 S3)" "alert('Update data failed.')"
sql "RENAME TABLE ponta_systemsetting_off TO ponta_systemsetting;"
rm -f add.html added.html update.html
echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
