MCS = mcs -sdk:4.8 -r:System.Windows.Forms.dll

InstMSDE.exe: src/InstMSDE.cs
	$(MCS) -out:$@ $<

Boxes.exe: tests/Boxes.cs
	$(MCS) -out:$@ $<

test: InstMSDE.exe Boxes.exe
	xvfb-run -a -s -ac bash tests/run.sh

.PHONY: test
