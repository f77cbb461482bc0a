all: Update.exe stubs/repo/MabelHUB.exe

Update.exe: src/Update.cs stubs/SharpPlus.cs
	mcs -out:$@ $^

stubs/repo/MabelHUB.exe: stubs/MabelHUB.cs
	mcs -out:$@ $<

test: all
	bash tests/update.sh

run: all
	python3 -m http.server 8765 --bind 127.0.0.1 --directory stubs/repo & sleep 1; \
	MABELHUB_REPO_URL=http://127.0.0.1:8765/ mono Update.exe; s=$$?; kill $$!; exit $$s
