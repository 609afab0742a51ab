# Builds and tests beltaRex under Mono with the stand-ins of stubs/, and starts it (README.md).
export LD_LIBRARY_PATH := $(CURDIR)/stubs$(if $(LD_LIBRARY_PATH),:$(LD_LIBRARY_PATH))
XVFB = xvfb-run -a -s "-screen 0 1280x1024x24 -screen 1 1280x1024x24 +xinerama"
STUBS = stubs/libuser32.so stubs/libole32.so

stubs/lib%.so: stubs/%.c stubs/wstr.h
	gcc -shared -fPIC -O2 -Wall -o $@ $<

test: $(STUBS)
	$(XVFB) dotnet test tests

run: export DISPLAY_DEVICES ?= $(CURDIR)/stubs/displays.txt
run: export ACTIVE_DESKTOP ?= $(CURDIR)/stubs/desktop.txt
run: $(STUBS)
	dotnet build src/beltaRex
	mono src/beltaRex/bin/Debug/net48/beltaRex.exe

.PHONY: test run
