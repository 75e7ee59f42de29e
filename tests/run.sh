#!/bin/bash
# Runs InstMSDE.exe's jobs through Boxes.exe, each case on a registry and SDK folder of its own.
export MONO_IOMAP=all
t=$(mktemp -d) && chmod 755 $t && cp InstMSDE.exe Boxes.exe $t || exit 1
trap "rm -rf $t" EXIT
run="mono $t/Boxes.exe" pass=0 fail=0
setup() { # a store whose sdkInstallRoot is the case's folder, holding the stand-in setup
	k=$t/$1/LocalMachine/software/microsoft/.netframework; mkdir -p $k $t/$1/Samples/Setup
	echo "<values><value name=\"sdkInstallRoot\" type=\"string\">$t/$1</value></values>" >$k/values.xml
	cp -r stubs/sdk/Samples/Setup/MSDE $t/$1/Samples/Setup
}
expect() { # expect CASE WANTED COMMAND...: what COMMAND prints on CASE's store
	got=$(MONO_REGISTRY_PATH=$t/$1 "${@:3}")
	if [ "$got" = "$2" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL $1: $got"; fi
}
setup launch
expect launch "/settings $t/launch/Samples\Setup\MSDE/Setup.ini /i $t/launch/Samples\Setup\MSDE/Setup\SQL2000.msi /qr+" $run

setup missing; rm -r $t/missing/Samples
expect missing "" $run

setup netsdk; mkdir -p "$t/netsdk/LocalMachine/software/microsoft/microsoft sql server/netsdk/setup"
netsdk="Setup has detected that the NetSDK version of MSDE is already installed on your machine.
MSDE 2000 will not be installed."
expect netsdk "$netsdk" $run
# A second copy started while the first one's box is open returns silently.
expect netsdk "$netsdk" $run again

mkdir $t/nokey
expect nokey "The following error occured during installation:
Object reference not set to an instance of an object" $run

# A user who may not create the machine store.
mkdir -m 555 $t/locked
expect locked/store "You must be running as Administrator to install MSDE.
Please login using an Administrator account and try again." \
	setpriv --reuid=nobody --regid=nogroup --clear-groups $run

echo "$pass passed, $fail failed"
[ $fail = 0 ]
