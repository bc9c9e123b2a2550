STUB := stubs/libSysaLixIO.dll.so
export LD_LIBRARY_PATH := $(CURDIR)/stubs:$(LD_LIBRARY_PATH)

$(STUB): stubs/SysaLixIO.c
	gcc -shared -fPIC -O2 -o $@ $<

test: $(STUB)
	dotnet test tests

example: $(STUB)
	cd example && dotnet run Example.cs

.PHONY: test example
