#!/bin/sh
# Starts the program from build/ (build it first: ./test.sh or dotnet build RalroNo.slnx).
# The first run asks for the game's folder and looks up the game's install in the registry
# (HKLM\SOFTWARE\The Sims 2, and HKLM\SOFTWARE\EA GAMES\The Sims 2 that the
# settings read), so this sets up in Mono's registry the keys a game install writes,
# pointing at build/game, a folder that stands in for the game on this machine.
# The program runs in its own folder, as a shortcut starts it (scripts name its libraries by file
# name), so file arguments are absolute or relative to build/. Without a display it runs under
# Xvfb. Arguments go to the program (--help, -f file ...).
cd "$(dirname "$0")/build" || exit 1
GAME="$(pwd)/game/The Sims 2"
mkdir -p "$GAME"
for KEY in 'SOFTWARE\The Sims 2' 'SOFTWARE\EA GAMES\The Sims 2'; do
	csharp -e "var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"$KEY\"); k.SetValue(\"Install Dir\", @\"$GAME/\"); k.SetValue(\"DisplayName\", \"The Sims 2\"); k.Close();" || exit 1
done
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
	exec mono RalroNo.Apps.exe "$@"
else
	exec xvfb-run -a -s "-screen 0 1280x1024x24" mono RalroNo.Apps.exe "$@"
fi
