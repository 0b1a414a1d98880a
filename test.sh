#!/bin/bash
# Starts the program and tests each job through the page.
cd "$(dirname "$0")"
./serve.sh & trap "kill $!" EXIT
page=$(for i in {1..60}; do curl -sf 127.0.0.1:8080/Default.aspx && break; sleep 2; done)
ask() {
    curl -s 127.0.0.1:8080/Default.aspx -d __EVENTTARGET= -d "__CALLBACKID=ctl00\$rcb$1" --data-urlencode "__CALLBACKPARAM={\"Text\":\"$2\",\"NumberOfItems\":$3,\"Context\":{$4}}" | sed 's/\\u003c\/\?b\\u003e//g'
}
t() {
    if eval "[[ $2 ]]"; then p=$((p+1)); else f=$((f+1)); echo "FAILED: $1"; fi
}
t page '$page == *rcbContinents*rcbCountries*rcbCities*'
t continents '$(ask Continents "" 0) == *Africa*South\ America*"Items 1-6 out of 6"* && $(ask Continents Eu 0) == *Europe*"1-1 out"* && $(ask Continents Xy 0) == *No\ matches*'
t countries '$(ask Countries "" 0 \"continentID\":3) == *Austria*Spain*false*"1-10 out of 11"* && $(ask Countries "" 10 \"continentID\":3) == *\[{\"Text\":\"United\ Kingdom\"*true*"1-11 out"*'
t cities '$(ask Cities L 0 \"countryID\":5) == *Lyon*Lille*"1-2 out of 2"*'
echo "$((p)) passed, $((f)) failed"
[ -z "$f" ]
