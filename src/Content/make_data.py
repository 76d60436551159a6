# Generator of the game's data: objects.csv (Objects.load), sprites.csv (Sprites.load),
# the blank placeholder textures sprite.png / bg.png. Run: python3 make_data.py
# Field numbers are eSpriteOne (src/Pumpkingdom/Rentator/GameLib00/CoreDef.cs).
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

obj(range(1, 30), 64, 128, 32, 64)        # player frames
obj(range(300, 304), 32, 32, 16, 16)      # option
obj(range(311, 315), 32, 32, 16, 16)      # option (slow)
obj([23], 32, 32, 0, 0)                   # block
obj([495], 32, 32, 16, 16)                # effect
obj([499], 1, 1, 0, 0)                    # hitbox dot
obj([400], 1600, 600, 0, 0, 1)            # background piece
obj([480], 24, 24, 0, 0)                  # HUD heart
obj(range(481, 485), 32, 16, 0, 0)        # HUD power level 0-3
obj([490], 480, 96, 240, 48)              # title
obj([491], 160, 32, 80, 16)               # title START item
obj(range(485, 488), 400, 32, 200, 16)    # ending text lines
obj([488], 400, 300, 200, 150)            # ending picture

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
def tpl(num, category, call, obj_num, **fields):
    f = base()
    f[1] = category
    f[42] = call
    f[6] = obj_num
    for k, v in fields.items():
        f[int(k[1:])] = v
    templates[num] = f
    return f

def box(f, n, x, y, w, h):
    f[27 + n * 5: 32 + n * 5] = [4, x, y, w, h]

# player: f44 1 fall, f48 1 facing right; hb0 map, hb1 damage, hb2 score pickup
p = tpl(1, 1, 1, 1, f8=128, f9=200, f44=1, f48=1)
box(p, 0, 16, 16, 32, 112)
box(p, 1, 16, 40, 32, 88)
box(p, 2, -64, -32, 192, 192)
tpl(2, 2, 2, 300, f54=0, f55=-32, f56=0, f57=-96, f58=0, f59=32)  # option (slot f53 by the driver)
# effects: lifetime f46
tpl(14, 15, 14, 495, f46=10)
tpl(101, 16, 14, 1, f46=5)
tpl(102, 16, 14, 495, f46=8)
tpl(103, 17, 14, 29, f46=5)
tpl(107, 16, 14, 495, f46=4, f22=0.3, f23=0.6, f24=1, f25=0.5, f18=0.3, f19=0.3)
# backgrounds (screen space, 1600 px pieces in pairs)
for n in (20, 21, 22):
    tpl(n, 10, n, 400, f25=0.3 * (n - 19))
# HUD, title and ending (screen space)
tpl(104, 14, 104, 480, f8=16, f9=16)
tpl(105, 13, 105, 481, f8=16, f9=48)
tpl(109, 13, 109, 300, f8=300, f9=400, f45=4)
tpl(110, 13, 0, 490, f8=400, f9=200)
tpl(111, 13, 0, 491, f8=400, f9=400)
tpl(469, 13, 469, 488, f8=400, f9=250, f25=0)
for i in range(3):
    tpl(470 + i, 13, 470, 485 + i, f8=400, f9=450 + i * 40, f43=i * 100)
b = tpl(23, 8, 23, 23)                    # block
box(b, 0, 0, 0, 32, 32)

with open(os.path.join(HERE, 'objects.csv'), 'w') as w:
    for n in sorted(objects):
        w.write(','.join(str(v) for v in (n,) + objects[n]) + '\n')

def num(v):
    return str(int(v)) if v == int(v) else repr(v)

with open(os.path.join(HERE, 'sprites.csv'), 'w') as w:
    for n in sorted(templates):
        w.write(','.join([str(n)] + [num(v) for v in templates[n][1:]]) + '\n')

# ---- stage maps (ScrollMap: 18 rows of template numbers, 0 = empty, one cell = 32 px)
def stage(fname, cols, cells):
    grid = [[0] * cols for _ in range(18)]
    for (x, y), t in cells.items():
        grid[y][x] = t
    with open(os.path.join(HERE, fname), 'w') as w:
        for row in grid:
            w.write(','.join(str(v) for v in row) + '\n')

ground = {(x, y): 23 for x in range(200) for y in (16, 17)}
stage('stage100.csv', 200, ground)
