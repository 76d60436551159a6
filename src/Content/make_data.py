# Generator of the game's data: objects.csv (Objects.load), sprites.csv (Sprites.load),
# stages.csv and the stage maps (ScrollMap.load), the blank placeholder textures
# sprite.png / bg.png. Run: python3 make_data.py
# Field numbers are eSpriteOne (src/Rentator/CoreDef.cs).
# Categories (f1): 1 player, 2 options, 3 player shots, 4 enemies, 5 enemy bullets,
# 6 bullet/formation spawners, 7 items and warps, 8 blocks, 9 block spawners,
# 10 backgrounds, 11/12 effects, 13 text and HUD, 14 hearts, 15-17 additive effects.
# A template never adds into its own category (Algos walks it while it runs).
import os, struct, zlib

HERE = os.path.dirname(os.path.abspath(__file__))

# ---- textures: blank plain placeholders (SpriteBatch clamps, so any source rect is one colour)
def png(name, rgba):
    raw = b''.join(b'\0' + bytes(rgba) * 8 for _ in range(8))
    def chunk(t, d):
        return struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d))
    data = (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', 8, 8, 8, 6, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))
    open(os.path.join(HERE, name), 'wb').write(data)

png('sprite.png', (255, 255, 255, 255))   # texture 0
png('bg.png', (40, 48, 80, 255))          # texture 1

# ---- objects: index,type,texture,x,y,w,h,centre_x,centre_y
objects = {}
def obj(nums, w, h, cx, cy, tex=0):
    for n in nums:
        objects[n] = (0, tex, 0, 0, w, h, cx, cy)

obj(range(1, 30), 64, 128, 32, 64)        # player frames (28 death, 29 aura)
obj(range(124, 188), 64, 64, 32, 32)      # enemy frames 124-187
obj([200], 32, 32, 0, 0)                  # block
obj([201], 64, 64, 0, 0)                  # breakable block
obj(range(260, 267), 128, 128, 64, 64)    # boss frames
obj(range(300, 304), 32, 32, 16, 16)      # option, cursor, power-up 2
obj(range(311, 315), 32, 32, 16, 16)      # option (slow)
obj([320], 32, 16, 16, 8)                 # player shot
obj([321], 32, 32, 16, 16)                # player shot (slow)
obj([322], 96, 96, 48, 48)                # area blast
obj(range(327, 330), 32, 32, 16, 16)      # 1UP
obj(range(343, 346), 32, 32, 16, 16)      # power-up 1
obj([346], 16, 16, 8, 8)                  # score item
obj([334, 335], 16, 16, 8, 8)             # enemy bullets
obj(range(336, 339), 64, 96, 32, 48)      # warp
obj([400], 1600, 600, 0, 0, 1)            # background far
obj([401], 1200, 240, 0, 0, 1)            # background middle
obj([402], 800, 96, 0, 0, 1)              # background near
obj(range(450, 465), 96, 96, 48, 48)      # large explosion
obj(range(465, 477), 48, 48, 24, 24)      # small explosion
obj([480], 24, 24, 0, 0)                  # HUD heart
obj(range(481, 485), 32, 16, 0, 0)        # HUD power level 0-3
obj(range(485, 488), 400, 32, 200, 16)    # ending text lines
obj([488], 400, 300, 200, 150)            # ending picture
obj([490], 480, 96, 240, 48)              # title
obj([491], 160, 32, 80, 16)               # title START item
obj([495], 32, 32, 16, 16)                # effect
obj([499], 1, 1, 0, 0)                    # hitbox dot; invisible system sprites

# ---- sprite templates
def base():
    f = [-1.0] * 64
    for i in (3, 4, 5, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 21, 26, 43):
        f[i] = 0
    f[2] = 1                                # visible
    f[18] = f[19] = f[20] = 1               # scale
    f[22] = f[23] = f[24] = f[25] = 1       # RGBA
    for i in range(27, 42):
        f[i] = 0                            # no hitboxes
    for i in range(44, 60):
        f[i] = 0                            # data
    return f

templates = {}
def tpl(num, category, call, obj_num, rgba=None, **fields):
    f = base()
    f[1] = category
    f[42] = call
    f[6] = obj_num
    if rgba:
        f[22:26] = rgba
    for k, v in fields.items():
        f[int(k[1:])] = v
    templates[num] = f
    return f

def box(f, n, x, y, w, h):
    f[27 + n * 5: 32 + n * 5] = [4, x, y, w, h]

HIDDEN = (1, 1, 1, 0)
WHITE = (1, 1, 1, 1)

# player: f44 1 fall, f48 1 facing right; hb0 map, hb1 damage, hb2 score pickup
p = tpl(1, 1, 1, 1, WHITE, f8=128, f9=200, f44=1, f48=1)
box(p, 0, 16, 16, 32, 112)
box(p, 1, 16, 40, 32, 88)
box(p, 2, -64, -32, 192, 192)
# option (slot f53 by the driver): offsets level f54/55, up f56/57, down f58/59;
# hb0 absorbs enemy bullets; waits off screen until its slot is active
o = tpl(2, 2, 2, 300, (0.4, 0.9, 1, 1), f9=-1000, f54=0, f55=0, f56=-32, f57=-96, f58=0, f59=40)
box(o, 0, 0, 0, 32, 32)

# player shots: call 10 moves f45 along f48, damage f47 (11: the slow-mode shot, same call)
box(tpl(10, 3, 10, 320, (1, 1, 0.5, 1), f47=1), 0, 0, 0, 32, 16)
box(tpl(11, 3, 10, 321, (0.6, 1, 1, 1), f47=1), 0, 0, 0, 32, 32)
# call 11: one-frame area hit on up to 16 enemies (no Algos path spawns it: the map places it)
box(tpl(12, 3, 11, 322, (1, 1, 0.8, 0.6), f47=3), 0, 0, 0, 96, 96)

# effects: call 14 fades by f54-57, grows by f58/59, moves f47 along f48, lives f46 frames
tpl(14, 15, 14, 495, (1, 1, 0.6, 1), f46=10)
tpl(19, 15, 14, 495, WHITE, f46=2)
tpl(101, 16, 14, 1, f46=5)
tpl(102, 16, 14, 495, f46=8)
tpl(103, 17, 14, 29, f46=5)
tpl(107, 16, 14, 495, (0.3, 0.6, 1, 0.5), f46=4, f18=0.3, f19=0.3)
tpl(108, 17, 14, 184, f46=2)
# explosions: 15/16 small (frames 465-476), 17/18 large (450-464); f45 frames per step
tpl(15, 11, 15, 465, (1, 0.6, 0.2, 1), f45=1, f47=1)
tpl(16, 16, 16, 465, (1, 0.8, 0.3, 0.6), f45=1, f18=0.5, f19=0.5)
tpl(17, 12, 17, 450, (1, 0.5, 0.1, 1), f45=1)
tpl(18, 17, 18, 450, (1, 0.9, 0.4, 0.6), f45=1)

# backgrounds (screen space, pieces in pairs 1600 px apart; the gaps show the parallax)
tpl(20, 10, 20, 400, (1, 1, 1, 1))
tpl(21, 10, 21, 401, (0.6, 0.7, 1, 0.8), f9=360)
tpl(22, 10, 22, 402, (0.5, 0.8, 0.6, 0.9), f9=504)

# blocks: 23 static; 28 breakable (call 32, hp f47 = f53); 30/31 put three 28 in a row
box(tpl(23, 8, 23, 200, (0.6, 0.6, 0.7, 1)), 0, 0, 0, 32, 32)
box(tpl(28, 8, 32, 201, (0.7, 0.5, 0.3, 1), f47=6, f53=6), 0, 0, 0, 64, 64)
tpl(30, 9, 30, 201, HIDDEN)
tpl(31, 9, 31, 201, HIDDEN)

# items: 5 1UP (s2.f7), 6 power-up 1 (s2.f3, gauge f53), 7 power-up 2 (s2.f5),
# 8 score (gauge f53; homes on the player, falls while he fires); f45 frames per step
box(tpl(5, 7, 5, 327, (0.3, 1, 0.3, 1), f45=6), 0, 0, 0, 32, 32)
box(tpl(6, 7, 6, 343, (0.7, 1, 0.2, 1), f45=6, f53=200), 0, 0, 0, 32, 32)
box(tpl(7, 7, 7, 300, (0.2, 1, 0.7, 1), f45=6), 0, 0, 0, 32, 32)
box(tpl(8, 7, 8, 346, (0.5, 1, 0.5, 1), f53=10), 0, 0, 0, 16, 16)

# enemies: hb0 touches the player, hb1 takes shots; f45 frames per animation step
def enemy(num, call, obj_num, rgba, **fields):
    e = tpl(num, 4, call, obj_num, rgba, f45=3, **fields)
    box(e, 0, 16, 16, 32, 32)
    box(e, 1, 0, 0, 64, 64)
    return e

# 50: flies f49 along f48, shoots f51 every f52 frames (bullet speed f53)
enemy(50, 50, 136, (1, 0.3, 0.3, 1), f47=3, f48=180, f49=2, f51=311, f52=90, f53=4)
# 60-62: fly f49 along f53, mode f51 (0 straight, 3 turn back, 4 aim once);
# shoot f54 every f55 frames at speed f56, f58 times; f57 last hp
enemy(60, 60, 184, (1, 0.4, 0.6, 1), f47=2, f49=3, f53=180, f54=300, f55=50, f56=4, f57=2, f58=2)
enemy(61, 60, 184, (1, 0.5, 0.8, 1), f47=2, f49=3, f51=3, f53=180, f57=2)
enemy(62, 60, 184, (0.9, 0.3, 0.7, 1), f47=2, f49=4, f51=4, f54=300, f55=40, f56=4, f57=2, f58=1)
# 70/71: formations of f52 (70 pattern f51 2: five swaying; 71 pattern 1: from behind)
tpl(70, 6, 70, 184, HIDDEN, f49=3, f51=2, f52=60, f53=180)
tpl(71, 6, 71, 184, HIDDEN, f49=4, f51=1, f52=62, f53=0)
# 80: turret on the ground; 81: walks f53 at f49 for f54 frames (shot-proof meanwhile)
# then shoots; 82/83: hang from a ceiling. Shot f56 every f57 frames at speed f58, f55 last hp
enemy(80, 80, 124, (0.8, 0.2, 0.2, 1), f47=12, f55=12, f56=312, f57=30, f58=4)
e = enemy(81, 81, 136, (1, 0.5, 0.2, 1), f47=4, f49=2, f53=180, f54=60, f55=4, f56=310, f57=80, f58=4)
e[32] = 0
enemy(82, 82, 124, (0.9, 0.2, 0.5, 1), f47=5, f55=5, f56=313, f57=100, f58=3)
enemy(83, 83, 160, (0.7, 0.1, 0.3, 1), f47=5, f55=5, f56=314, f57=120, f58=3)

# bosses: sit at screen (f44, f45) after 120 frames (the maps put them high, out of the
# player's way, until then); hp f47 (the driver copies it to s1.f21), f55 last hp;
# killed, 290 leaves warp 501 and 291 warp 508 where it was
for num, hp in ((290, 40), (291, 60)):
    b = tpl(num, 4, num, 260, (0.8, 0.1, 0.1, 1), f44=600, f45=420, f47=hp, f55=hp)
    box(b, 0, 32, 32, 64, 64)
    box(b, 1, 0, 0, 128, 128)

# enemy bullets: call 300 moves f47 along f48 plus (f58, f59); blocks and options stop it
box(tpl(300, 5, 300, 334, (1, 0.8, 0, 1), f47=4, f48=180), 0, 0, 0, 16, 16)
box(tpl(302, 5, 300, 335, (1, 1, 0, 1), f47=4, f48=180), 0, 0, 0, 16, 16)
# bullet spawners (speed f47, drift f58/59): 310 one aimed, 311 one left, 312 three aimed,
# 313 three 302 left, 314 five scattered, 315 four aimed, 316 nine aimed
for n in range(310, 317):
    tpl(n, 6, n, 499, HIDDEN, f47=4)

# system: 500 stage clear; 501 warp to stage f44; 508 warp to the ending
tpl(500, 7, 500, 499, HIDDEN)
box(tpl(501, 7, 501, 336, (1, 0.3, 1, 1), f44=200), 0, 0, 0, 64, 96)
box(tpl(508, 7, 508, 336, (1, 0.6, 1, 1)), 0, 0, 0, 64, 96)

# HUD, title and ending (screen space)
tpl(104, 14, 104, 480, (1, 0.3, 0.4, 1), f8=16, f9=16)      # heart per life
tpl(105, 13, 105, 481, (1, 1, 0.4, 1), f8=16, f9=48)        # power level (object + s2.f3)
tpl(109, 13, 109, 300, f8=300, f9=400, f45=4)               # title cursor
tpl(110, 13, 0, 490, f8=400, f9=200)
tpl(111, 13, 0, 491, f8=400, f9=400)
tpl(469, 13, 469, 488, (1, 1, 1, 0), f8=400, f9=250)        # ending picture
for i in range(3):                                           # ending text lines
    tpl(470 + i, 13, 470, 485 + i, f8=400, f9=450 + i * 40, f43=i * 100)

with open(os.path.join(HERE, 'objects.csv'), 'w') as w:
    for n in sorted(objects):
        w.write(','.join(str(v) for v in (n,) + objects[n]) + '\n')

def num(v):
    return str(int(v)) if v == int(v) else repr(v)

with open(os.path.join(HERE, 'sprites.csv'), 'w') as w:
    for n in sorted(templates):
        w.write(','.join([str(n)] + [num(v) for v in templates[n][1:]]) + '\n')

# ---- stage maps (ScrollMap: 18 rows of template numbers, 0 = empty, one cell = 32 px;
# a cell holds the sprite's centre: ground is rows 16-17, things standing on it row 15;
# level shots fly at the standing player's centre, y 448: they hit enemies in rows 13-15)
def stage(fname, cols, cells):
    grid = [[0] * cols for _ in range(18)]
    for (x, y), t in cells.items():
        grid[y][x] = t
    with open(os.path.join(HERE, fname), 'w') as w:
        for row in grid:
            w.write(','.join(str(v) for v in row) + '\n')

def ground(x0, x1):
    return {(x, y): 23 for x in range(x0, x1) for y in (16, 17)}

def blocks(x0, x1, y0, y1):
    return {(x, y): 23 for x in range(x0, x1) for y in range(y0, y1)}

# stage 100: the player pushes the scroll; boss 290 -> warp 501 to stage 200
s = ground(0, 250)
s.update(blocks(28, 30, 13, 16))          # low wall
s.update(blocks(34, 41, 11, 12))          # ledge
s.update(blocks(76, 86, 5, 7))            # ceiling
s.update(blocks(115, 117, 12, 16))        # high wall
# things; the area blast 12 at (91, 15) hits turret 80 beside it once, as its column comes in
s.update({(18, 14): 6, (45, 13): 50, (52, 14): 7, (58, 13): 30, (66, 12): 60,
          (80, 8): 82, (90, 15): 80, (91, 15): 12, (100, 14): 5, (105, 10): 70,
          (125, 14): 8, (126, 9): 50, (135, 13): 60, (150, 2): 290})
stage('stage100.csv', 250, s)

# stage 200: the screen scrolls by itself; stage clear 500 -> stage 300
s = ground(0, 180)
s.update(blocks(40, 42, 13, 16))
s.update(blocks(76, 90, 5, 7))
s.update(blocks(115, 117, 13, 16))
s.update({(20, 14): 6, (30, 15): 81, (50, 13): 31, (62, 12): 71, (82, 8): 83,
          (95, 10): 61, (105, 14): 8, (106, 11): 50, (125, 14): 5, (140, 13): 60,
          (170, 8): 500})
stage('stage200.csv', 180, s)

# stage 300: boss 291 -> warp 508 to the ending (999)
s = ground(0, 140)
s.update({(12, 14): 6, (16, 14): 5, (36, 2): 291})
stage('stage300.csv', 140, s)

with open(os.path.join(HERE, 'stages.csv'), 'w') as w:
    # stage,mapfile,music cue,scroll mode,bg speed1,bg speed2,bg speed3
    w.write('100,stage100.csv,90,0,1,2,4\n')
    w.write('200,stage200.csv,91,1,0.5,1,1.5\n')
    w.write('300,stage300.csv,92,0,1,2,4\n')
