#!/usr/bin/env python3
# Generator of placeholder XACT sound data: every cue is a short plain tone.
#
# Writes, next to this script, the three files the game loads through
# MonoGame's AudioEngine / WaveBank / SoundBank:
#   sounds.xgs      global settings (categories Global, Default, Music, Effect)
#   Wave Bank.xwb   in-memory wave bank, one 16-bit mono PCM sine per cue
#   Sound Bank.xsb  sound bank, one cue per name below; each cue's sound has
#                   one track whose single Play Wave event plays its wave
# Only the standard library is used. Run: python3 make_sounds.py

import math
import os
import struct

RATE = 22050
NONE = 0xFFFFFFFF          # "no such table" offset
VOL_0DB = 0xB4             # XACT volume byte for 0 dB

EFFECTS = ["shot", "powerup", "getscoreitem", "1UP", "WARP",
           "explosion_s", "explosion_m", "explosion_l", "explosion_ll",
           "GAMEOVER2", "START", "CLEAR", "GAMEOVER", "CORORON", "GETITEM",
           "DEATH", "MAKEBARIA", "NOWBARIA", "STOPBARIA", "SHOWT", "AIRJUMP",
           "ERASEENEMYBULETTE"]
MUSIC = ["stg_race28", "stg_race26", "boss02", "battle01", "boss03",
         "stg_race21", "stg_race14", "stg_race15", "event01"]

CATEGORIES = ["Global", "Default", "Music", "Effect"]
CAT_MUSIC, CAT_EFFECT = 2, 3

# (cue name, category index, tone frequency in Hz, length in samples)
CUES = ([(n, CAT_EFFECT, 440.0 * 2 ** (i / 12.0), 3300) for i, n in enumerate(EFFECTS)] +
        [(n, CAT_MUSIC, 220.0 * 2 ** (i / 12.0), 6600) for i, n in enumerate(MUSIC)])


def tone(freq, count):
    """16-bit mono sine with a short fade in and out (no clicks)."""
    fade = RATE // 100
    out = bytearray()
    for i in range(count):
        env = min(1.0, i / fade, (count - 1 - i) / fade)
        out += struct.pack("<h", int(12000 * env * math.sin(2 * math.pi * freq * i / RATE)))
    return bytes(out)


def name64(s):
    return s.encode("ascii").ljust(64, b"\0")


def make_xgs():
    header_size = 77
    cats_offset = header_size
    names_offset = cats_offset + 10 * len(CATEGORIES)
    names = b"".join(c.encode("ascii") + b"\0" for c in CATEGORIES)
    end = names_offset + len(names)          # no variables, RPC curves or DSP
    out = struct.pack("<4sHHHIIBHHHHHHH", b"XGSF", 46, 42, 0, 0, 0, 1,
                      len(CATEGORIES), 0, 0x16, 0x16, 0, 0, 0)
    out += struct.pack("<11I", cats_offset, end, NONE, NONE, NONE, NONE,
                       names_offset, end, end, end, end)
    assert len(out) == header_size
    for i, c in enumerate(CATEGORIES):
        parent = 0xFFFF if i == 0 else 0
        visibility = 0x02 | (0x01 if c == "Music" else 0)   # public (+ background music)
        # max instances (0xFF = no limit), fade in/out ms, instance flags,
        # parent category, volume, visibility
        out += struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, parent, VOL_0DB, visibility)
    return out + names


def make_xwb():
    waves = [tone(f, n) for _, _, f, n in CUES]
    header_size, data_size, entry_size = 52, 96, 24
    meta_offset = header_size + data_size
    play_offset = meta_offset + entry_size * len(waves)
    play_length = sum(len(w) for w in waves)
    out = struct.pack("<4sII", b"WBND", 46, 44)
    # segments: bank data, entry metadata, seek tables, entry names, wave data
    out += struct.pack("<10I", header_size, data_size,
                       meta_offset, entry_size * len(waves),
                       play_offset, 0, play_offset, 0,
                       play_offset, play_length)
    # bank data: flags (0 = in-memory), entry count, name, entry size,
    # entry name size, alignment, compact format, build time
    out += struct.pack("<II64sIIIIQ", 0, len(waves), name64("Wave Bank"),
                       entry_size, 0, 4, 0, 0)
    # mini wave format: codec PCM (0) | channels << 2 | rate << 5
    #                   | block align << 23 | 16-bit flag << 31
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    offset = 0
    for w in waves:
        samples = len(w) // 2
        out += struct.pack("<IIIIII", samples << 4, fmt, offset, len(w), 0, 0)
        offset += len(w)
    assert len(out) == play_offset
    return out + b"".join(waves)


def make_xsb():
    n = len(CUES)
    header_size = 74 + 64
    banks_offset = header_size
    cues_offset = banks_offset + 64
    names = b"".join(c[0].encode("ascii") + b"\0" for c in CUES)
    names_offset = cues_offset + 5 * n
    sounds_offset = names_offset + len(names)
    sound_size = 9 + 1 + 9         # sound header, clip count, one clip entry
    event_size = 1 + 16            # event count, one Play Wave event
    clips_offset = sounds_offset + sound_size * n

    out = struct.pack("<4sHHHIIBHHHHBHHH", b"SDBK", 46, 43, 0, 0, 0, 1,
                      n, 0, 0, n, 1, n, len(names), 0)
    out += struct.pack("<10I", cues_offset, NONE, names_offset, NONE, NONE,
                       NONE, banks_offset, NONE, NONE, sounds_offset)
    out += name64("Sound Bank")
    assert len(out) == header_size
    out += name64("Wave Bank")             # must match the wave bank's name
    for i in range(n):                     # simple cues: flags, sound offset
        out += struct.pack("<BI", 0, sounds_offset + sound_size * i)
    out += names
    for i, (_, cat, _, _) in enumerate(CUES):
        # complex sound (flag 1): category, volume, pitch, priority, entry size
        out += struct.pack("<BHBhBH", 1, cat, VOL_0DB, 0, 0, sound_size)
        # one track (clip): volume, offset of its event list, filter, frequency
        out += struct.pack("<BBIHH", 1, VOL_0DB, clips_offset + event_size * i, 0, 0)
    for i in range(n):
        # event list: one Play Wave event (id 1, time 0): random offset,
        # unknown, flags, track (wave) index, wave bank index, loop count,
        # pan angle, pan arc
        out += struct.pack("<BIHBBHBBHH", 1, 1, 0, 0, 0, i, 0, 0, 0, 0)
    return out


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    for name, data in (("sounds.xgs", make_xgs()),
                       ("Wave Bank.xwb", make_xwb()),
                       ("Sound Bank.xsb", make_xsb())):
        with open(os.path.join(here, name), "wb") as f:
            f.write(data)
        print("%-15s %7d bytes" % (name, len(data)))


if __name__ == "__main__":
    main()
