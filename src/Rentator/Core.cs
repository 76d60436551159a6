/*
 * Keeps game sprites in a fixed pool of slots chained into a doubly linked list by index arrays,
 * and groups slot numbers into category lists. Core builds every container, and its add and delete
 * methods keep pool and category lists in step, reading each sprite's category from column 1.
 * Deletions can be queued and applied later, hit results go into one of three lists, and sound
 * requests into a list without repeats. Object rows hold offsets that hit tests subtract from
 * sprite positions, and ByteFileControl and the save/load methods persist integers and column
 * tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

namespace Rentator
{
    public class MainSystem
    {
        /// <summary>
        /// Starts at 0; nothing shown here changes it.
        /// </summary>
        public int systemState;

        public MainSystem()
        {
            systemState = 0;
        }
    }





    /// <summary>
    /// Stores one integer or an integer array per file; a missing file reads back as 0 or false, so
    /// callers cannot tell it apart from a stored 0.
    /// </summary>
    public class ByteFileControl
    {
        /// <summary>
        /// Only the first line is read and parsed as a decimal integer.
        /// </summary>
        public int LoadText(string file_name)
        {
            if (System.IO.File.Exists(file_name) == false)
            {
                return 0;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(
                file_name,
                System.Text.Encoding.GetEncoding("Shift_JIS")
                );

            string line = sr.ReadLine();

            sr.Close();

            // A file with no lines gives ReadLine null, and text that is not a whole number makes
            // int.Parse throw.
            return int.Parse(line);
        }

        public void SaveText(string file_name, int value)
        {
            // The false argument truncates any existing file, so each save leaves exactly one
            // line.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(
                file_name, false,
                System.Text.Encoding.GetEncoding("Shift_JIS"));

            sw.WriteLine(value.ToString());
            sw.Close();
        }

        /// <summary>
        /// Reads every byte and keeps the last one, so the result is 0–255 and matches the one-byte
        /// file SaveBianry writes.
        /// </summary>
        public int LoadBinary(string file_name)
        {
            if (System.IO.File.Exists(file_name) == false)
            {
                return 0;
            }

            int int_data = 0;

            using (System.IO.FileStream fs = new System.IO.FileStream(
                                                                      file_name,
                                                                      System.IO.FileMode.Open,
                                                                      System.IO.FileAccess.Read)
            )
            {
                int temp;

                // An empty file never assigns int_data, so it returns 0 as for a missing file.
                do
                {
                    temp = fs.ReadByte();
                    if (temp != -1)
                    {
                        int_data = temp;
                    }
                } while (temp != -1);

                fs.Close(); 
            }
            return int_data;
        }

        public void SaveBianry(string file_name, int value)
        {
            using (FileStream fs = new System.IO.FileStream(file_name, System.IO.FileMode.Create,System.IO.FileAccess.Write))
            {
                // The cast keeps only the low 8 bits: 300 is written as 44 and reads back as 44,
                // and -1 comes back as 255.
                fs.WriteByte((byte)value);
                fs.Close();
            }
        }



        /// <summary>
        /// Fills data with 4-byte integers in file order and returns false only when the file is
        /// missing; the array is not resized, so it must already hold at least file length / 4
        /// entries.
        /// </summary>
        public bool LoadBinaryArray(string file_name, ref int[] data)
        {
            //fmの拡張子は.dat
            if (System.IO.File.Exists(file_name) == false)
            {
                return false;
            }

            
            using (System.IO.FileStream fs = new System.IO.FileStream(
                                                                      file_name,
                                                                      System.IO.FileMode.Open,
                                                                      System.IO.FileAccess.Read)
            )
            {
                int temp;
                int loop = 0;
                int count = 0;
                // One buffer is reused for every group; count tracks how many of its 4 bytes are
                // filled.
                byte[] bytes = new byte[4];

                while ((temp = fs.ReadByte()) != -1)
                {
                    bytes[count] = (byte)temp;

                    count++;

                    // Trailing bytes that never complete a group of 4 are dropped.
                    if (count == 4)
                    {
                        count = 0;

                        // BitConverter uses the machine's byte order, the same order
                        // SaveBinaryArray writes with, so files move only between machines of the
                        // same order.
                        data[loop++] = BitConverter.ToInt32(bytes,0);
                    }

                }

                fs.Close();

            }

            return true;
        }



        /// <summary>
        /// Writes 4 bytes per value and no length header, so a 10-value array gives a 40-byte file
        /// that LoadBinaryArray reads back into a caller-sized array.
        /// </summary>
        public void SaveBinaryArray(string file_name, int[] values)
        {
            //拡張子.dat
            
            using (FileStream fs = new System.IO.FileStream(file_name, System.IO.FileMode.Create,System.IO.FileAccess.Write))
            {
                for (int loop = 0; loop < values.Length; loop++)
                {
                    byte[] bytes = BitConverter.GetBytes(values[loop]);

                    for (int loop2 = 0; loop2 < bytes.Length; loop2++)
                    {
                        fs.WriteByte(bytes[loop2]);
                    }
                }

                fs.Close();
            }
            
        }
    }


    /// <summary>
    /// Owns every container the game uses; callers reach sprites through its methods so that the
    /// pool and the category lists stay in agreement.
    /// </summary>
    public class Core
    {
        public int system_state;
        /// <summary>
        /// Kept next to system_state; nothing in this class reads either field after the
        /// constructor sets them to 0.
        /// </summary>
        public int system_substate;

        public MainSystem mainSystem;// システム全体管理
        public Sprites sprites;
        public Sprites sprites_template;
        public Objects objects;
        public Categorys categorys;
        /// <summary>
        /// Never assigned in the constructor, so it stays a default struct; checkHitboxCategory
        /// calls only its checkBoxVsBox, which reads no fields.
        /// </summary>
        public Hitboxs hitboxs;
        public Hitboxs hitboxs_template;

        public Algos algos;
        public Utility utility;

        public ScrollMap scrollmap;

        /// <summary>
        /// 32 slots each for player and system key states.
        /// </summary>
        public int[] keystates;		//プレイヤーキー情報
		public int[] system_keystates;//キー情報

        public List<int> delspritelist;
        /// <summary>
        /// Three separate hit result lists, chosen by the hitarray_num argument, which must be 0, 1
        /// or 2.
        /// </summary>
        public List<int>[] hitspritelist;

        public List<int> playsoundlist;

        public Random rand;
        public ByteFileControl byteFileControl;

        /// <summary>
        /// 1024 general-purpose integers; SaveBinaryArray and LoadBinaryArray fit this shape.
        /// </summary>
        public int[] userData;


        //コンストラクタ コア内要素生成処理
        public Core()
        {
			system_state = 0;
			system_substate = 0;
            
			// One entry per category, index = category number, 18 in all; each value sizes that
			// category's list and their total sizes the sprite pool.
			int[] acquireList = {
				1,//      0
				10,//     1
				10,//      2

				1024,//     3
                512,//     4
                1024 * 2,//   5
				128,//      6
				1024,//    7
				1024,//     8

				64,//      9
				10,//      10
				1024,//   11

				512,//    12
				64,//      13
				64,//      14
				1024,//   15
                1024,//   16
				512, //         17
			};

            // For the values above the total is 10079.
            int sum = acquireList.Sum();
            System.Console.WriteLine("Category Sum:" + acquireList.Sum());

			// The first 10 pool slots are reserved and never handed out, so 10069 sprites fit at
			// once.
			sprites = new Sprites (sum); // sprites
			sprites_template = new Sprites (512); // sprites
			objects = new Objects(512); // objects
            categorys = new Categorys();
            algos = new Algos();
            utility = new Utility();

            // Categories must exist before any addSprite, which files the new slot under the
            // category stored in column 1.
            categorys.initCategorys(acquireList);


			keystates = new int[32];
            system_keystates = new int[32];

            // These capacities are only starting sizes; the lists grow if more is added.
            delspritelist = new List<int>(sum);
            hitspritelist = new List<int>[3];
            hitspritelist[0] = new List<int>(sum);
            hitspritelist[1] = new List<int>(sum);
            hitspritelist[2] = new List<int>(sum);


            scrollmap = new ScrollMap();

            rand = new Random();

            playsoundlist = new List<int>(128);

            byteFileControl = new ByteFileControl();

            userData = new int[1024];
        }



        //スプライト属性全体制御系
        public void setSpriteDataAtCategory(int category_num, int colnum, float data)
        {
            // Writes the same value into column colnum of every sprite currently listed in the
            // category.
            foreach (int num in categorys.getCategory(category_num).list)
            {
                sprites.alterSpriteOneData(num, colnum, data);
            }
        }



        //#############################################################

        //スプライト属性追加系

        //#############################################################
        public int addSprite(SpriteOne spone)
        {
            int index;

            // Set before copying because the pool copies the enabled flag, and only enabled slots
            // count as occupied in getSpaceIndex.
            spone.setEnabled(true);

            index = sprites.add(spone);

            // Column 1 is cast to int, so a value of 3.7 files the sprite under category 3.
            categorys.addValue((int)spone.getFData(1),index);

            return index;
        }

        public int addSpriteR(SpriteOne spone)
        {
            int index;

            // Differs from addSprite only in placing the slot at the front of its category list,
            // so category loops visit it first; in the pool it is still linked at the tail.
            spone.setEnabled(true);

            index = sprites.add(spone);
            
            categorys.addValueR((int)spone.getFData(1), index);

            return index;
        }



        //#############################################################
        //スプライト属性削除系
        //#############################################################

        public void addDelList(int x)
        {
            // Queued numbers are removed only by delSpriteUseDelList, which lets code walking a
            // category list mark sprites without changing that list mid-loop.
            delspritelist.Add(x);
        }

        public void clearDelList()
        {
            delspritelist.Clear();
        }

        public void delSpriteUseDelList()
        {
            // delSprite changes category lists but not this list, so iterating it here is allowed.
            foreach(int sprnum in delspritelist)
            {
                delSprite(sprnum);
            }
            delspritelist.Clear();
        }

        //#############################################################

        //#############################################################
        public void addHitList(int array_num, int x)
        {
            // Nothing here clears the list; callers must call clearHitList before a new round or
            // old hits remain.
            hitspritelist[array_num].Add(x);
        }

        public void clearHitList(int array_num)
        {
            hitspritelist[array_num].Clear();
        }

        public int getHitList(int array_num, int num)
        {
            // Index by position in the list; a position at or past the count throws.
            return hitspritelist[array_num].ElementAt(num);
        }

        //#############################################################

        public void addPlaySoundList(int x)
        {
            // Linear scan so each sound number appears once per round, however many times it is
            // requested.
            foreach (int sound_num in playsoundlist)
            {
                if (sound_num == x) return;
            }

            playsoundlist.Add(x);
        }


        public void clearPlaySoundsList()
        {
            playsoundlist.Clear();
        }


        public void delCategory(int category_num)
        {
            // The category list is only read here; removals happen in delSpriteUseDelList after
            // the loop, since removing while enumerating a List throws.
            foreach (int sprite_num in categorys.getCategory(category_num).list)
            {
                addDelList(sprite_num);
            }

            // Also deletes anything queued earlier by addDelList.
            delSpriteUseDelList();
        }





        //specifyspritenum numberのスプライトを削除する
        //num <-元のスプライト番号
        public void delSprite(int num)
        {
            // The category must be read first because sprites.del clears every column to -1.
            SpriteOne spone = sprites.getSpriteOne(num);
            categorys.delValue((int)spone.getFData(1),num);

            sprites.del(num);
        }






        //指定された番号のスプライトの属性を取得する
        public float getSpriteData(int num,int colnum)
        {
            // getSpriteOne returns a copy of the struct, but its fData array is the pool's own, so
            // this read sees current values.
            return sprites.getSpriteOne(num).getFData(colnum);
        }

        public void setSpriteData(int num, int colnum, float value)
        {
            // Works on the returned copy yet changes the pool, because the copy shares the same
            // fData array.
            sprites.getSpriteOne(num).setFData(colnum, value);
        }

        public float getObjectData(int num, int colnum)
        {
            // Object columns 7 and 8 are the x and y offsets that hit tests subtract.
            return objects.getData(num,colnum);
        }


        public void print()
        {

        }







        //当たり判定を取るプログラム。
        public int checkHitboxCategory(Core    core,
                                       SpriteOne spone, int a_hitbox_num,
                                       int category_num,int b_hitbox_num, int hitmax, int hitarray_num)
        {
            // Tests one hitbox of spone against a chosen hitbox of every sprite in a category,
            // appends each hit sprite number to hit list hitarray_num, and returns how many hits
            // were found, stopping at hitmax.
            int hit_sum = 0;
            pos4f base_pos = new pos4f();

            // Column 6 holds the owning object's row, columns 8 and 9 the sprite position.
            int o_num1 = (int)spone.getFData(6);
            float x = spone.getFData(8);
            float y = spone.getFData(9);
            float ox1 = core.getObjectData(o_num1, 7);
            float oy1 = core.getObjectData(o_num1, 8);

            float base_type;
            float base_x,base_y,base_w,base_h;


            // Three hitbox slots of five columns each: type, x, y, w, h. Slot 0 is 27–31, slot 1
            // is 32–36, and any other number picks 37–41.
            if (a_hitbox_num == 0)
            {
                base_type = spone.getFData(27);
                base_x = spone.getFData(28);
                base_y = spone.getFData(29);
                base_w = spone.getFData(30);
                base_h = spone.getFData(31);
            }
            else if (a_hitbox_num == 1)
            {
                base_type = spone.getFData(32);
                base_x = spone.getFData(33);
                base_y = spone.getFData(34);
                base_w = spone.getFData(35);
                base_h = spone.getFData(36);
            }
            else
            {
                base_type = spone.getFData(37);
                base_x = spone.getFData(38);
                base_y = spone.getFData(39);
                base_w = spone.getFData(40);
                base_h = spone.getFData(41);
            }

            // Type 0 marks an unused hitbox, so nothing is tested and no hit is recorded.
            if (base_type == 0.0f)
            {
                return 0;
            }


            // Box origin = sprite position + hitbox offset − object offset: with x=100, base_x=4
            // and ox1=20, the box starts at x=84.
            base_pos.set(x + base_x - ox1,y + base_y - oy1,base_w,base_h);


            // If spone itself is in this category it is tested too and can hit itself.
            foreach (int sprite_num in core.categorys.getCategory(category_num).list)
            {
                pos4f dist_pos = new pos4f();
                int o_num2 = (int)core.getSpriteData(sprite_num, 6);
                float ox2 = core.getObjectData(o_num2, 7);
                float oy2 = core.getObjectData(o_num2, 8);
                float x2 = core.getSpriteData(sprite_num, 8);
                float y2 = core.getSpriteData(sprite_num, 9);

                float dist_type;
                float dist_x, dist_y, dist_w, dist_h;

                

                if (b_hitbox_num == 0)
                {
                    dist_type = core.getSpriteData(sprite_num, 27);
                    dist_x = core.getSpriteData(sprite_num, 28);
                    dist_y = core.getSpriteData(sprite_num, 29);
                    dist_w = core.getSpriteData(sprite_num, 30);
                    dist_h = core.getSpriteData(sprite_num, 31);
                }
                else if (b_hitbox_num == 1)
                {
                    dist_type = core.getSpriteData(sprite_num, 32);
                    dist_x = core.getSpriteData(sprite_num, 33);
                    dist_y = core.getSpriteData(sprite_num, 34);
                    dist_w = core.getSpriteData(sprite_num, 35);
                    dist_h = core.getSpriteData(sprite_num, 36);
                }
                else
                {
                    dist_type = core.getSpriteData(sprite_num, 37);
                    dist_x = core.getSpriteData(sprite_num, 38);
                    dist_y = core.getSpriteData(sprite_num, 39);
                    dist_w = core.getSpriteData(sprite_num, 40);
                    dist_h = core.getSpriteData(sprite_num, 41);
                }

                // A target box with both width and height 0 is skipped.
                if ((dist_w == 0.0f) && (dist_h == 0.0f) == true)
                {
                    continue;
                }

                if (dist_type == 0.0f)
                {
                    continue;
                }

                dist_pos.set(x2 + dist_x - ox2, y2 + dist_y - oy2, dist_w, dist_h);


                //box vs box
                if ((base_type == 4.0f) && (dist_type == 4.0f))
                {
                    if (hitboxs.checkBoxVsBox(base_pos, dist_pos))
                    {
                        core.addHitList(hitarray_num, sprite_num);

                        hit_sum++;

                        // With hitmax 1 the loop ends after the first hit; a hitmax of 0 or less
                        // also stops after one hit, since 1 ≥ hitmax.
                        if (hit_sum >= hitmax)
                        {
                            break;
                        }

                    }
                }
            }

            return hit_sum;
        }


        public int checkHitboxCategory(
            Core core,
            int sprnum, int a_hitbox_num,
            int category_num, int b_hitbox_num, int hitmax, int hitarray_num)
        {
            // Looks up the sprite by pool index and runs the overload above.
            return checkHitboxCategory(core,
                                       core.sprites.getSpriteOne(sprnum),
                                       a_hitbox_num,
                                       category_num,
                                       b_hitbox_num,
                                       hitmax,
                                       hitarray_num);
        }


        public int checkHitbox()
        {
            int hit_sum = 0;

            // Always returns 0.
            return hit_sum;
        }

    }
    // Core Class End------------------------------------------------------------------




    public struct Sprites
    {   // -- A = Add, D = Delete, B = Back, N = Next.

        /// <summary>
        /// Slots below this index are kept out of the pool; searches and clear start here.
        /// </summary>
        int reserve_index; // これより前のブロックは予備とする
        int start_index; // 現在最初のブロック
        /// <summary>
        /// Becomes -1 when the last remaining sprite is deleted; getSpaceIndex resets it.
        /// </summary>
        int last_index; // 現在最最後のブロック
        int size; // 総数
        /// <summary>
        /// Counts enabled slots; add and del keep it in step.
        /// </summary>
        int count; // 現在世界にあるブロック数
        SpriteOne[] data; // データ保持
        /// <summary>
        /// next_index and back_index link enabled slots into a chain; -1 means no neighbour.
        /// </summary>
        int[] next_index;
        int[] back_index;

        public int getLastIndex()
        {
            return last_index;
        }

        /// <summary>
        /// Every slot gets its own 64-column array set to -1, disabled and unlinked, so all later
        /// copies write into existing arrays.
        /// </summary>
        public Sprites(int size)
        {
			this.size = size;
			reserve_index = 10;
			start_index = reserve_index;	// 最初と最後
			last_index = reserve_index;		// 種と同義
			count = 0;
			data = new SpriteOne[size];		// ブロック数
			next_index = new int[size];		// 次のブロック番号
			back_index = new int[size];		// 前のブロック番号
            for(int loop = 0; loop<size; loop++)
            {
                data[loop] = new SpriteOne();
                data[loop].init();
				next_index[loop] = -1;
				back_index[loop] = -1;
            }
        }
		public void clear(){
			// Reserved slots 0–9 keep their data; everything from reserve_index up is emptied and
			// unlinked.
			start_index = reserve_index;
			last_index = reserve_index;
			count = 0;
			for(int loop = reserve_index; loop<size; loop++)
			{
				next_index[loop] = -1;
				data[loop].init();
				back_index[loop] = -1;
			}
		}
		public int getCount()
        {
			return count;
		}
		
        public int getSize()
        {
			return size;
		}
		
        public void setBackIndex(int index,int back)
        {
			back_index[index]=back;
		}
		
        public void setNextIndex(int index,int next)
        {
			next_index[index]=next;
		}
		
        public int getBackIndex(int index)
        {
			return back_index[index];
		}
		
		public int getNextIndex(int index)
        {
			return next_index[index];
		}

		//空きブロックをlast_indexから末尾まで探し、なかったらreserve_indexからlast_indexの手前まで探す
        public int getSpaceIndex()
        {
			// Next-fit search: from last_index to the end first, then from reserve_index up to
			// last_index, so with last_index 50 and slots 50–99 full, slot 12 is found if free; -1
			// means the pool is full.
			int space_index=-1;
			if(last_index == -1)
            {
				// After the final sprite is deleted del leaves both ends at -1, and searching
				// cannot start from -1.
				last_index = reserve_index;
				start_index = reserve_index;	// 空になった後は先頭も種に戻す
			}
			for(int loop = last_index; loop<size; loop++)
            {
				if(data[loop].getEnabled()==false)
                {
					space_index = loop;
					break;
				}
			}
			if(space_index == -1)
			{
				for(int loop= reserve_index; loop<last_index; loop++)
				{
					if(data[loop].getEnabled()==false){
						space_index = loop;
						break;
					}
				}
			}
			
			return space_index;
		}

		public int add(SpriteOne spone){
			int index;

			index = getSpaceIndex();

			if(index != -1){
				// On an empty pool the found slot is usually last_index itself, so this self-link
				// is overwritten two lines below.
				setNextIndex(last_index,index);		//最後尾に追加した場合　最後尾(last_index)のnext_indexは追加したブロック位置を指す(index)
				if(count > 0){
					// The first element keeps back_index -1 so del can tell it has no predecessor.
					setBackIndex(index,last_index);	//追加したブロック(index)のback_indexは最後尾(last_index)を指す
				}
				setNextIndex(index,-1);			//追加したブロック(index)のnext_indexは未指定(-1)
				
				last_index = index;		//追加したブロック(index)は最後尾

				// Copies the enabled flag and all 64 columns into the slot's own array; spone must
				// have at least 64 columns.
				data[index].copy(spone);
				count++;
			}
			
			// Returns the slot number, or -1 with nothing changed when no slot was free.
			return index;
		}


        public int addR(SpriteOne spone)
        {
            int index;

            index = getSpaceIndex();

            if (index != -1)
            {
                // Links the old head back to the new slot, then makes the new slot the head with
                // no predecessor.
                setBackIndex(start_index, index);
                setBackIndex(index, -1);
                if (count > 0)
                {
                    setNextIndex(index, start_index);
                }

                start_index = index;		//追加したブロック(index)は先頭

                data[index].copy(spone);
                count++;
            }

            return index;
        }



		// 指定したスプライトを削除する
		public void del(int num)
        {
			// Disabled slots are ignored, so deleting the same number twice changes nothing the
			// second time.
			if(data[num].getEnabled()==true)
            {
				int back_index=getBackIndex(num);
				int next_index=getNextIndex(num);
				
				if(last_index == num)
                {
					// When num was the only element, back_index is -1 and the pool's ends become
					// -1.
					last_index = back_index;										//削除したブロックが最後尾だったら前のブロックを最後尾にする
				}
				if(start_index == num)
				{
					start_index = next_index;	//削除したブロックが最初のブロックだったら次のブロックを最初のブロックにする
				}
				if(back_index != -1)												//削除したブロックに前ブロックがいた場合
                {
					// Joining the neighbours to each other removes num from the chain without
					// moving any other slot.
					setNextIndex(back_index,next_index);							//前ブロックの次のブロックを削除ブロックの次のブロックにする
				}
				if(next_index != -1)                                                //削除したブロックに次ブロックがいた場合
				{
					setBackIndex(next_index,back_index);							//次ブロックの前ブロックを削除ブロックの前ブロックにする
				}

				setNextIndex(num,-1);										//削除したブロックの次ブロック情報を未指定にする
				setBackIndex(num,-1);										//削除したブロックの前ブロック目情報を未指定にする
				// Clearing disables the slot, which is what lets getSpaceIndex hand it out again.
				data[num].clear();
				count--;
			}
		}
		
        // 指定したスプライトを変更する
		public void alterSpriteOneData(int num, int colnum, float value)
        {
			// No check that the slot is enabled; writes go to free slots too.
			data[num].setFData(colnum,value);
		}
		
        // 指定したスプライトの値を保持値分足して代入する
		public void sumSpriteOneData(int num, int colnum, float value)
        {
			// Adds value to the stored column: 5 plus 2.5 leaves 7.5.
			data[num].setFData(colnum,data[num].getFData(colnum)+value);
		}
		
        // 指定したスプライトの戻り値取得
		public SpriteOne getSpriteOne(int num)
        {
			// Returns a struct copy whose fData is the same array as the slot's, so column writes
			// through it reach the pool but setEnabled does not.
			return data[num];
		}

        // 指定したスプライトの戻り値取得
        public void getSpriteOne(int num,ref SpriteOne spone)
        {
            // Copies flag and columns into the caller's own arrays, so later changes to either
            // side do not affect the other; spone must be initialised first.
            spone.copy(data[num]);
        }




		// デバック用
        public void printInfo(int wide)
        {
		   // wide must not exceed size or the index arrays are read out of range.
		   System.Console.WriteLine("S:"+start_index+" L:"+last_index+" SIZE:"+size+" COUNT:"+count);
		   for(int i=0; i<wide; i++){
					System.Console.WriteLine("B:"+back_index[i]+"<-- ["+i+"]-->N:"+next_index[i]);
			}
		}


        public void save(string fname)
        {
 			using (StreamWriter writer = new StreamWriter(fname))
			{
            	// Writes every slot, reserved and empty ones included, as "[index]v0,v1,...,"; the
            	// enabled flag and the links are not written.
            	for(int index=0;index<data.Length;index++)
            	{
					string line="["+index.ToString()+"]";
            	    for(int loop=0;loop<data[index].fData.Length;loop++)
                	{
                    	// Invariant culture keeps '.' as the decimal mark so load can parse the
                    	// text on any locale.
                    	line += data[index].getFData(loop).ToString(CultureInfo.InvariantCulture);
                	    line+=",";
            	    }
                	writer.WriteLine(line);
	            }

				writer.Flush();
				writer.Close();
			}

        }

        /// <summary>
        /// Reads lines written by save: "[3]1.5,2," is trimmed to "[3]1.5,2" and split into
        /// "[3]1.5" and "2", giving slot 3.
        /// </summary>
        public void load(string fname)
        {
			int count = 0;
 			using (StreamReader reader = new StreamReader(fname,System.Text.Encoding.GetEncoding("Shift_JIS")))
			{
				while(reader.Peek()!=-1)
				{
					string text = reader.ReadLine();
					// [番号]に続き、区切り文字で区切られた数値
					// 先頭の無限数値の解析
					string[] values = text.TrimEnd(',').Split(',');
					// Only the text before ']' is the index; the value after it in the same piece
					// is dropped.
					int index=int.Parse(values[0].Split(']')[0].TrimStart('['));
					// Column 0 is set to the slot index instead of the stored value, and column 1
					// onward come from the following pieces; enabled flags and links are left as
					// they were.
					data[index].setFData(0,index);
					// 区切られた数値の解析
					for(int loop=1;loop<values.Length;loop++)
					{
						// A line with more than 64 values overruns the slot's columns and throws.
						data[index].setFData(loop,float.Parse(values[loop], CultureInfo.InvariantCulture));
					}
					count++;
				}
				reader.Close();
			}
			System.Console.WriteLine("Objects="+count.ToString()+" Loaded");
        }

    }




    //単一のスプライト用構造体
    public struct SpriteOne
    {
        /// <summary>
        /// Column count used by the no-argument init, and so by every pool slot.
        /// </summary>
        const int defaultFloat = 64;

        /// <summary>
        /// Marks the slot as occupied; clear sets it false.
        /// </summary>
        public bool bEnabled;
        public float[] fData; 



        /// <summary>
        /// Writes all columns on one line in the same comma format the pool uses, without an index
        /// prefix.
        /// </summary>
        public void save(string fname)
        {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fname))
            {
                string line = "";
                for (int loop = 0; loop < fData.Length; loop++)
                {
                    line += fData[loop].ToString(CultureInfo.InvariantCulture);
                    line += ",";
                }
                writer.WriteLine(line);

                writer.Flush();
                writer.Close();
            }

        }



        public void init(int iMax, int fMax)
        {
            // Only fMax sizes the array; clear then sets every column to -1 and disables the slot.
            fData = new float[fMax];// プレイヤーデータ

            for (int loop = 0; loop < fData.Length; loop++)
            {
                fData[loop] = 0.0f;
            }

            clear();
        }

        public void init()
        {
            fData = new float[defaultFloat];// プレイヤーデータ

            for (int loop = 0; loop < fData.Length; loop++)
            {
                fData[loop] = 0.0f;
            }

            clear();
        }
		public void clear()
        {
			// -1 in every column is the empty state; a cleared sprite reads category -1 from
			// column 1.
			bEnabled = false;
			for(int loop=0; loop<fData.Length; loop++){
				fData[loop] = -1;
			}
		}

		public void copy(SpriteOne spone){
			setEnabled(spone.getEnabled());
            // The loop follows this struct's column count, so a source with fewer columns throws.
            for (int loop = 0; loop < fData.Length; loop++)
            {
				fData[loop] = spone.getFData(loop);
            }
		}

		public bool getEnabled(){
			return bEnabled;
		}
		
        public void setEnabled(bool b){
			bEnabled = b;
		}
		
        public float getFData(int colnum){
			return fData[colnum];
		}
		
        public void setFData(int colnum,float value){
			fData[colnum]=value;
		}

        public void setI2FData(int colnum, int value)
        {
            // Stores an int as a float; beyond 16777216 not every integer fits, so 16777217 is
            // stored as 16777216.
            fData[colnum] = value;
        }
    }


    /// <summary>
    /// A point kept in a 2-element array; being a class, it is shared by reference when passed.
    /// </summary>
    public class pos2f
    {
        float[] pos;

        public pos2f()
        {
            pos = new float[2];
        }

        public pos2f(float x, float y)
        {
            pos = new float[2];

            setX(x);
            setY(y);
        }

        public void set(float x, float y)
        {
            pos[0] = x;
            pos[1] = y;
        }

        public void setX(float f)
        {
            pos[0] = f;
        }

        public void setY(float f)
        {
            pos[1] = f;
        }

        public float getX()
        {
            return pos[0];
        }

        public float getY()
        {
            return pos[1];
        }

    }

    /// <summary>
    /// A circle: centre x, y and radius r.
    /// </summary>
    public class posCf
    {
        float[] pos;

        public posCf()
        {
            pos = new float[3];
        }

        public posCf(float x, float y, float r)
        {
            pos = new float[3]; 

            setX(x);
            setY(y);
            setR(r);
        }

        public void setX(float f)
        {
            pos[0] = f;
        }

        public void setY(float f)
        {
            pos[1] = f;
        }

        public void setR(float f)
        {
            pos[2] = f;
        }

        public float getX()
        {
            return pos[0];
        }

        public float getY()
        {
            return pos[1];
        }

        public float getR()
        {
            return pos[2];
        }
    }

    /// <summary>
    /// A box from x to x+w and y to y+h, as checkBoxVsBox reads it.
    /// </summary>
    public class pos4f
    {
        float[] pos;

        public pos4f()
        {
            pos = new float[4];
        }

        public pos4f(float x,float y,float w,float h)
        {
            pos = new float[4];

            setX(x);
            setY(y);
            setW(w);
            setH(h);
        }

        public void set(float f1, float f2, float f3, float f4)
        {
            pos[0] = f1;
            pos[1] = f2;
            pos[2] = f3;
            pos[3] = f4;
        }



        public void setX(float f)
        {
            pos[0] = f;
        }

        public void setY(float f)
        {
            pos[1] = f;
        }

        public void setW(float f)
        {
            pos[2] = f;
        }

        public void setH(float f)
        {
            pos[3] = f;
        }

        
        public float getX()
        {
            return pos[0];
        }

        public float getY()
        {
            return pos[1];
        }

        public float getW()
        {
            return pos[2];
        }

        public float getH()
        {
            return pos[3];
        }
        
    }




    //当たり判定範囲登録用<--ヒットボックス。一部改変あり。
    public struct Hitboxs
    {   // -- A = Add, D = Delete, B = Back, N = Next.
        /// <summary>
        /// Unlike Sprites there are no reserved slots; the chain starts at slot 0.
        /// </summary>
        int start_index; // 現在最初のブロック
        int last_index; // 現在最後のブロック
        int size; // 総数
        int count; // 現在世界にあるブロック数
        HitboxOne[] data; // データ保持
        int[] next_index;
        int[] back_index;


        public Hitboxs(int size)
        {
            start_index = 0;
            last_index = 0;
            this.size = size;
            count = 0;
            data = new HitboxOne[size];
            next_index = new int[size];
            back_index = new int[size];
            for (int loop = 0; loop < size; loop++)
            {
                // Called on the array element itself, so each slot keeps the arrays init creates.
                data[loop].init();
                next_index[loop] = -1;
                back_index[loop] = -1;
            }
        }

        // -------------------------------
        // データ取得して書き換え
        public int getCount()
        {
            return count;
        }

        public int getSize()
        {
            return size;
        }

        public void setBackIndex(int index, int back)
        {
            back_index[index] = back;
        }

        public void setNextIndex(int index, int next)
        {
            next_index[index] = next;
        }

        public int getBackIndex(int index)
        {
            return back_index[index];
        }

        public int getNextIndex(int index)
        {
            return next_index[index];
        }

        public int getSpaceIndex()
        {
            int space_index = -1;

            // Same next-fit search as Sprites but over the whole array, wrapping to 0, with no
            // reset of last_index.
            for (int loop = last_index; loop < size; loop++)
            {
                if (data[loop].getEnabled() == false)
                {
                    space_index = loop;
                    break;
                }
            }
            /*  空き見つからなかったら周囲を見る */
            if (space_index == -1)
            {
                for (int loop = 0; loop < last_index; loop++)
                {
                    if (data[loop].getEnabled() == false)
                    {
                        space_index = loop;
                        break;
                    }
                }
            }

            return space_index;
        }

        public int add(SpriteOne spone)
        {
            int index;
            
            index = getSpaceIndex();

            if (index != -1)
            {
                // Same tail linking as Sprites.add, but the stored record is a HitboxOne built
                // from a SpriteOne.
                setNextIndex(last_index, index);		//最後尾に追加した場合　最後尾(last_index)のnext_indexは追加したブロック位置を指す(index)
                if (count > 0)
                {
                    setBackIndex(index, last_index);	//追加したブロック(index)のback_indexは最後尾(last_index)を指す
                }
                setNextIndex(index, -1);			//追加したブロック(index)のnext_indexは未指定(-1)

                last_index = index;		//追加したブロック(index)は最後尾

                data[index].copy(spone);
                count++;
            }

            return index;
        }

        public int addR(SpriteOne spone)
        {
            int index;

            index = getSpaceIndex();

            if (index != -1)
            {
                // Same head insertion as Sprites.addR.
                setBackIndex(start_index, index);
                setBackIndex(index, -1);
                if (count > 0)
                {
                    setNextIndex(index, start_index);
                }

                start_index = index;		//追加したブロック(index)は先頭

                data[index].copy(spone);
                count++;
            }

            return index;
        }



        // 指定したスプライトを削除する
        public void del(int index)
        {
            // Same unlink-and-clear steps as Sprites.del; a disabled slot is left alone.
            if (data[index].getEnabled() == true)
            {
                int back_index = getBackIndex(index);
                int next_index = getNextIndex(index);

                if (last_index == index)
                {				//削除したブロックが最後尾だったら前のブロックを最後尾にする
                    last_index = back_index;
                }
                if (start_index == index)
                {
                    start_index = next_index;	//削除したブロックが最初のブロックだったら次のブロックを最初のブロックにする
                }
                if (back_index != -1)
                {			//削除したブロックに前ブロックがいた場合
                    setNextIndex(back_index, next_index);	//前ブロックの次のブロックを削除ブロックの次のブロックにする
                }
                if (next_index != -1)
                {			//削除したブロックに次ブロックがいた場合
                    setBackIndex(next_index, back_index);   //次ブロックの前ブロックを削除ブロックの前ブロックにする
                }

                setNextIndex(index, -1);				//削除したブロックの次ブロック情報を未指定にする
                setBackIndex(index, -1);				//削除したブロックの前ブロック目情報を未指定にする

                data[index].clear();
                count--;
            }
        }

        // デバック用
        public void printInfo(int wide)
        {
            // wide must not exceed the size given to the constructor.
            System.Console.WriteLine("S:" + start_index + " L:" + last_index + " SIZE:" + size + " COUNT:" + count);
            for (int i = 0; i < wide; i++)
            {
                System.Console.WriteLine("B:" + back_index[i] + "<-- [" + i + "]-->N:" + next_index[i]);
            }
        }

        /// <summary>
        /// Overlap on both axes with strict comparisons, so boxes that only touch do not hit: a at
        /// x=0, w=10 and b at x=10 fail because 0+10 &gt; 10 is false.
        /// </summary>
        public bool checkBoxVsBox(pos4f a, pos4f b)
        {
            bool flag = false;

            if (
                (a.getX() < b.getX() + b.getW()) &&
                (a.getX() + a.getW() > b.getX()) &&
                (a.getY() < b.getY() + b.getH()) &&
                (a.getY() + a.getH() > b.getY()))
            {
                flag = true;
            }

            return flag;
        }

        public bool checkBoxVsLine(pos4f box, pos2f xy1,pos2f xy2)
        {
            // The four corners; the edges tested below are left, top, bottom and right.
            pos2f pos1 = new pos2f(box.getX(), box.getY());
            pos2f pos2 = new pos2f(box.getX(), box.getY() + box.getH());
            pos2f pos3 = new pos2f(box.getX() + box.getW(), box.getY());
            pos2f pos4 = new pos2f(box.getX() + box.getW(), box.getY() + box.getH());

            // Hits only when the segment crosses an edge, so a segment lying wholly inside the box
            // returns false.
            if (checkLineVsLine(xy1, xy2, pos1, pos2) == true)
                return true;
            if (checkLineVsLine(xy1, xy2, pos1, pos3) == true)
                return true;
            if (checkLineVsLine(xy1, xy2, pos2, pos4) == true)
                return true;
            if (checkLineVsLine(xy1, xy2, pos3, pos4) == true)
                return true;

            return false;
        }

        public bool checkCircleVsCircle(posCf a,posCf b)
        {
            bool flag = false;
            float x, y, r;

            // Compares squared distance with squared radius sum, avoiding a square root; centres
            // (0,0) and (3,4) with radii 2 and 3 give 25 ≤ 25, a hit, so touching counts.
            x = b.getX() - a.getX();
            x *= x;
            y = b.getY() - a.getY();
            y *= y;
            r = a.getR() + b.getR();
            r *= r;

            if ((x + y) <= r)
            {
                flag = true;
            }

            return flag;
        }

        public bool checkCircleVsPoint(posCf a, pos2f b)
        {
            bool flag = false;
            float x, y, r;

            // Same squared test with the point as a zero radius: point inside or on the circle is
            // a hit.
            x = b.getX() - a.getX();
            y = b.getY() - a.getY();
            x *= x;
            y *= y;

            r = a.getR();
            r *= r;

            if ((x + y) <= r)
            {
                flag = true;
            }

            return flag;
        }

        public bool checkLineVsLine(pos2f xy1,pos2f xy2,pos2f xy3,pos2f xy4)
        {                                                                                                                                                                                                  
            bool result = false;
                                                                                            
            // Cross product of xy3−xy1 and xy4−xy1; its sign says which way xy3 and xy4 turn
            // around xy1, and 0 means xy1, xy3 and xy4 are on one line.
            float cross = (xy3.getX() - xy1.getX()) * (xy4.getY() - xy1.getY()) - (xy3.getY() - xy1.getY()) * (xy4.getX() - xy1.getX());
                                                                                                                                            
            if (cross < 0)
            {
                // ta/cross and tb/cross are the amounts of xy3−xy1 and xy4−xy1 that make up
                // xy2−xy1; both non-negative means the ray from xy1 toward xy2 meets segment
                // xy3–xy4, and a sum of at least 1 means xy2 reaches it.
                float ta = (xy4.getY() - xy1.getY()) * (xy2.getX() - xy1.getX()) - (xy4.getX() - xy1.getX()) * (xy2.getY() - xy1.getY());
                float tb = (xy3.getX() - xy1.getX()) * (xy2.getY() - xy1.getY()) - (xy3.getY() - xy1.getY()) * (xy2.getX() - xy1.getX());
                result = (ta <= 0 && tb <= 0 && (ta + tb) / cross >= 1) ? true : false;
            }

            else if (cross > 0)
            {
                // Example: xy1(0,0), xy2(2,0), xy3(1,−1), xy4(1,1) give cross 2, t1 2 and t2 2;
                // (2+2)/2 = 2 ≥ 1, so the segments cross.
                float t1 = (xy4.getY() - xy1.getY()) * (xy2.getX() - xy1.getX()) - (xy4.getX() - xy1.getX()) * (xy2.getY() - xy1.getY());
                float t2 = (xy3.getX() - xy1.getX()) * (xy2.getY() - xy1.getY()) - (xy3.getY() - xy1.getY()) * (xy2.getX() - xy1.getX());
                result = (t1 >= 0 && t2 >= 0 && (t1 + t2) / cross >= 1) ? true : false;
            }

            else
            {
                // Collinear case by dot products: a product ≤ 0 means the shared point lies
                // between the other two, so a hit when xy1 or xy2 lies within xy3–xy4, or xy3
                // within xy1–xy2.
                result = (
                            (xy3.getX() - xy1.getX()) * (xy4.getX() - xy1.getX()) + (xy3.getY() - xy1.getY()) * (xy4.getY() - xy1.getY()) <= 0 ||
                            (xy3.getX() - xy2.getX()) * (xy4.getX() - xy2.getX()) + (xy3.getY() - xy2.getY()) * (xy4.getY() - xy2.getY()) <= 0 ||
                            (xy1.getX() - xy3.getX()) * (xy2.getX() - xy3.getX()) + (xy1.getY() - xy3.getY()) * (xy2.getY() - xy3.getY()) <= 0
                          ) ? true : false;
            }

            return result;
        }

    }

    //単一データボックス
    public struct HitboxOne
    {
        public bool bEnabled;
        /// <summary>
        /// 32 int and 32 float columns; clear sets them all to -1.
        /// </summary>
        public int[] iData; // プレイヤーデータ
        public float[] fData; // プレイヤーデータ

        public void init()
        {
            iData = new int[32];
            fData = new float[32];
            for (int loop = 0; loop < iData.Length; loop++)
            {
                iData[loop] = 0;
            }
            for (int loop = 0; loop < fData.Length; loop++)
            {
                fData[loop] = 0.0f;
            }
            clear();
        }

        public void clear()
        {
            bEnabled = false;
            for (int loop = 0; loop < iData.Length; loop++)
            {
                iData[loop] = -1;
            }
            for (int loop = 0; loop < fData.Length; loop++)
            {
                fData[loop] = -1;
            }
        }

        /// <summary>
        /// Copies the enabled flag and the sprite's first 32 float columns; iData is left
        /// unchanged.
        /// </summary>
        public void copy(SpriteOne spone)
        {
            setEnabled(spone.getEnabled());
            for(int loop=0; loop<fData.Length; loop++)
            {

                fData[loop] = spone.getFData(loop);
            }
        }

        public bool getEnabled()
        {
            return bEnabled;
        }

        public void setEnabled(bool b)
        {
            bEnabled = b;
        }

        // 属性処理
        public int getIData(int colnum)
        {
            return iData[colnum];
        }

        public void setIData(int colnum, int value)
        {
            iData[colnum] = value;
        }

        public float getFData(int colnum)
        {
            return fData[colnum];
        }

        public void setFData(int colnum, float value)
        {
            fData[colnum] = value;
        }
    }


    /// <summary>
    /// A fixed table of object rows with no links or free-slot search; rows are read and written by
    /// number.
    /// </summary>
    public struct Objects
   {   // -- A = Add, D = Delete, B = Back, N = Next.
        int size; // 総数
        ObjectOne[] data; // データ保持

        public Objects(int size)
        {
            this.size = size;
			data = new ObjectOne[size];
            for(int loop = 0; loop<this.size; loop++)
            {
                // Each row gets 10 columns, all -1, disabled.
                data[loop].init(0,10);
            }
        }
        // -------------------------------
        // データ アクセス
        
        public void setEnabled(int num,bool b){data[num].setEnabled(b);}
        public bool getEnabled(int num){return data[num].getEnabled();}
        
        public void setData(int num,int colnum,float value){
            data[num].setFData(colnum,value);
        }
        
        public float getData(int num,int colnum){
            return data[num].getFData(colnum);
        }
        
		
        /// <summary>
        /// Same "[index]v0,v1,...," format as the sprite pool, with 10 values per row.
        /// </summary>
        public void save(string fname)
        {
 			using (StreamWriter writer = new StreamWriter(fname))
			{
            	for(int index=0;index<data.Length;index++)
            	{
					string line="["+index.ToString()+"]";
            	    for(int loop=0;loop<data[index].getSize();loop++)
                	{
                    	line += data[index].getFData(loop).ToString(CultureInfo.InvariantCulture);
                	    line+=",";
            	    }
                	writer.WriteLine(line);
	            }

				writer.Flush();
				writer.Close();
			}

        }

        public void load(string fname)
        {
			int count = 0;
 			using (StreamReader reader = new StreamReader(fname,System.Text.Encoding.GetEncoding("Shift_JIS")))
			{
				while(reader.Peek()!=-1)
				{
					string text = reader.ReadLine();
					// [番号]に続き、区切り文字で区切られた数値
					// 先頭の無限数値の解析
					string[] values = text.TrimEnd(',').Split(',');
					// Same parsing as the sprite pool: column 0 becomes the row index, and a line
					// with more than 10 values throws.
					int index=int.Parse(values[0].Split(']')[0].TrimStart('['));
					data[index].setFData(0,index);
					// 区切られた数値の解析
					for(int loop=1;loop<values.Length;loop++)
					{
						data[index].setFData(loop,float.Parse(values[loop], CultureInfo.InvariantCulture));
					}
					count++;
				}
				System.Console.WriteLine("Sprites="+count.ToString()+" Loaded");
				reader.Close();
			}
        }
    }

    

    struct ObjectOne
    {
        public bool bEnabled;
        public float[] fData; // プレイヤーデータ

        /// <summary>
        /// The column count fixed by init.
        /// </summary>
        public int getSize(){return fData.Length;}
        public void init(int iMax,int fMax)
        {
            fData = new float[fMax];// プレイヤーデータ

            for(int loop = 0; loop<fData.Length;loop++)
            {
                fData[loop] = 0.0f;
            }

            clear();
        }
		public void clear(){
			bEnabled = false;
			for(int loop=0; loop<fData.Length; loop++){
				fData[loop] = -1;
			}
		}

        // 属性処理
		public bool getEnabled(){return bEnabled;}
        public void setEnabled(bool b){bEnabled = b;}
        public float getFData(int colnum){return fData[colnum];}
        public void setFData(int colnum,float value){fData[colnum]=value;}
    }



    // 属性ブロックを入れるコンテナ クラス
    public struct Categorys
    {   // -- A = Add, D = Delete, B = Back, N = Next.
        /// <summary>
        /// One list of sprite slot numbers per category, indexed by category number.
        /// </summary>
        public CategorOne[] cone;
        int[] acquireList;

        /// <summary>
        /// Returns a struct copy, but its list is the same List object, so loops over .list see and
        /// depend on live contents.
        /// </summary>
        public CategorOne getCategory(int num)
        {
            return cone[num];
        }

        public void initCategorys(int[] acquireList)
        {
            // Keeps a private copy of the sizes, which the debug print and save loops use as their
            // bounds.
            this.acquireList = new int[acquireList.Length];
            cone = new CategorOne[acquireList.Length];

            for (int loop = 0; loop < acquireList.Length; loop++)
            {
                this.acquireList[loop] = acquireList[loop];
                cone[loop] = new CategorOne(acquireList[loop]);
            }

        }
		
        public void addValue(int category,int value)
        {
            // Appends without checking, so the same slot can be listed twice.
            cone[category].addValue(value);
        }
        public void addValueR(int category, int value)
        {
            cone[category].addRValue(value);
        }
        public void delValue(int category,int value)
        {
            // Removes only the first matching slot number; a number not listed is ignored.
            cone[category].delValue(value);
        }



        // デバック用
        public void printInfo(int catenum)
        {
            // Max throws on an empty list. Each following line prints the list position of the
            // value loop, or -1 when absent.
            System.Console.WriteLine("category(----) max:"+cone[catenum].list.Max());
            //デバック用 category数だけ表示する
            for(int loop = 0; loop < acquireList[catenum]; loop++)
            {
                System.Console.WriteLine(catenum.ToString() +"/"+ loop.ToString() + "/" + cone[catenum].list.IndexOf(loop));
            }
        }
	
	    // デバック用
        public void printInfoList(int catenum)
        {
            // Prints every slot number in list order; an empty category throws at Max.
            System.Console.WriteLine("category(list) max:"+cone[catenum].list.Max());

			foreach(int no in cone[catenum].list)
			{
				System.Console.WriteLine(catenum.ToString()+"/"+no.ToString());
			}
        }

        public void save(string fname,int category_num)
        {
 			using (StreamWriter writer = new StreamWriter(fname))
			{
				// The whole text is built first and written in one call; each line maps a number
				// to its position in the list, or -1.
				string text="CATEGORY:"+category_num.ToString()+"\n";
            	for(int loop = 0; loop < acquireList[category_num]; loop++)
				{
					text+=loop.ToString();
					text+="=";
					text+=cone[category_num].list.IndexOf(loop).ToString();
					text+="\n";
				}
				writer.WriteLine(text);

				writer.Flush();
				writer.Close();
			}
		}
	}

    // 属性を入れるコンテナのブロック
    public struct CategorOne
    {   // -- A = Add, D = Delete, B = Back, N = Next.
        int size; // 総数
        public List<int> list;

        // constructor
        public CategorOne(int size)
        {
            // size only sets the starting capacity; the list grows past it.
            this.size = size;
            list = new List<int>(size);
		}
        
        // データ取得 値 最大値取得
        public int getMax() { return list.Max(); } 

        // 追加削除系
        public void addValue(int value){list.Add(value);}
        /// <summary>
        /// Inserting at the front shifts every other entry, so it costs more as the list grows.
        /// </summary>
        public void addRValue(int value){list.Insert(0,value);}
        public void delValue(int value){list.Remove(value);}
        /// <summary>
        /// Removes by position in the list, not by slot number.
        /// </summary>
        public void delIndex(int index) { list.RemoveAt(index); }
    }



    
}
