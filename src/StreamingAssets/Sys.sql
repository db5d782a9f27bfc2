-- Sys.db: the read-only game data opened by MyDbpass_Sys (AF.Sys).
-- Build: sqlite3 Sys.db < Sys.sql
-- Rows are read by ID. A NULL means "no value": Exist()/Count() skip it, but ReadInt/ReadString
-- of a NULL throws in MyDbpass_Sys, so every value the code reads unguarded is filled.
-- Keys the data relies on (AF):
--   GearCode  = {0,200,300,400,450,500,550,600,650,700,750,800,1001,1101}
--   SkillCode = {0,200,300,330,500}
--   elements (magic) 1..6 = Metal, Wood, Earth, Water, Fire, Wind

-- ---------------------------------------------------------------------------------------------
-- gear: every item. Read by CraftUIControl, DisplayAvailableGear, CraftControl, fomula,
-- ShopItemUpgrade, Element, MainControl, CraftResult, ButtonConvert, StuffDBmanager, UI_shop.
--   CraftItem  station that makes it (0 furnace, 1 forge, 2 work table, 3 magic lab, 6 nowhere)
--   type       its GearCode index (read by MainControl.SetGearCraftAvailable)
--   atk, matk  table attack / magic attack (defence for gear from GearCode[7]); for materials
--              and adventure items the cost base (cost = 5 * atk)
--   hand       1 one-handed, 2 two-handed (weapons and shields), 0 otherwise
--   grow       equipment: growth level (also picks the element block 1001+(grow-1)*6);
--              materials and adventure items: the bonus product made now and then
--   grow_type  attribute index (0 HP .. 5 LUK) that the equipment's growth raises
--   skill      skill the equipment teaches (NULL for non-equipment)
--   waiting    crafting time in seconds before the worker's bonus
--   material0..2 / materialNumber0..2: recipe; NULL where absent (the code tests Exist or
--              catches the failed read). Station upgrades always have all three.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE gear (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    CraftItem INTEGER,
    type INTEGER,
    atk INTEGER,
    matk INTEGER,
    hand INTEGER,
    grow INTEGER,
    grow_type INTEGER,
    skill INTEGER,
    waiting INTEGER,
    price INTEGER,
    material0 INTEGER,
    materialNumber0 INTEGER,
    material1 INTEGER,
    materialNumber1 INTEGER,
    material2 INTEGER,
    materialNumber2 INTEGER
);

-- [0,200) code 0: raw materials, found on adventures or dropped by enemies; 112 is the stone.
INSERT INTO gear VALUES (0, 'Iron Ore', 'Rough ore from the hills. Smelt it into ingots.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1, 'Wood', 'A log of good wood.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (2, 'Beast Hide', 'Hide of a wild beast.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (3, 'Herb', 'A healing herb.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (4, 'Slime Gel', 'Sticky gel full of water power.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (5, 'Magic Crystal', 'A crystal full of magic. Every essence needs one.', 6, 0, 5, 0, 0, 0, 0, NULL, 0, 20, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (6, 'Fire Stone', 'A warm red stone.', 6, 0, 3, 0, 0, 0, 0, NULL, 0, 10, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (8, 'Clay', 'Heavy clay full of earth power.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (9, 'Feather', 'A light feather that rides the wind.', 6, 0, 2, 0, 0, 0, 0, NULL, 0, 5, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (112, 'Dark Stone', 'The stone of the Dark Lord. Worth a fortune.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 100000, NULL, NULL, NULL, NULL, NULL, NULL);

-- [200,300) code 1: made at the furnace.
INSERT INTO gear VALUES (200, 'Iron Ingot', 'A bar of iron for the forge.', 0, 1, 4, 0, 0, 201, 0, NULL, 10, 10, 0, 2, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (201, 'Steel Ingot', 'Hard steel. Sometimes comes out of the furnace by luck.', 0, 1, 10, 0, 0, 201, 0, NULL, 20, 30, 200, 2, 6, 1, NULL, NULL);

-- [300,400) code 2: made at the work table.
INSERT INTO gear VALUES (300, 'Plank', 'A smooth wooden plank.', 2, 2, 2, 0, 0, 300, 0, NULL, 8, 8, 1, 2, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (301, 'Leather', 'Tanned leather.', 2, 2, 3, 0, 0, 301, 0, NULL, 10, 10, 2, 2, NULL, NULL, NULL, NULL);

-- [400,450) code 3: swords (one-handed). 400 is the tutorial's sword.
INSERT INTO gear VALUES (400, 'Wooden Sword', 'A practice sword carved from wood.', 2, 3, 5, 3, 1, 1, 1, 1, 10, 30, 1, 2, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (401, 'Iron Sword', 'A plain, reliable iron sword.', 1, 3, 12, 6, 1, 1, 1, 201, 20, 80, 200, 2, 1, 1, NULL, NULL);
-- [450,500) code 4: great weapons (two-handed).
INSERT INTO gear VALUES (450, 'Great Sword', 'A huge blade that needs both hands.', 1, 4, 25, 10, 2, 2, 1, 214, 40, 200, 200, 4, 201, 1, NULL, NULL);
-- [500,550) code 5: bows (two-handed).
INSERT INTO gear VALUES (500, 'Short Bow', 'A light bow for quick shots.', 2, 5, 10, 5, 2, 1, 2, 208, 25, 70, 300, 2, 301, 1, NULL, NULL);
-- [550,600) code 6: staves (one-handed).
INSERT INTO gear VALUES (550, 'Oak Staff', 'A staff that guides magic.', 2, 6, 4, 12, 1, 2, 3, 319, 25, 90, 300, 2, 5, 1, NULL, NULL);
-- [600,650) code 7: shields (hand slots; atk/matk are defence).
INSERT INTO gear VALUES (600, 'Wooden Shield', 'A round shield of planks.', 2, 7, 6, 4, 1, 1, 4, 252, 15, 40, 300, 2, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (601, 'Iron Shield', 'A heavy iron shield.', 1, 7, 12, 6, 1, 1, 4, 204, 30, 100, 200, 3, NULL, NULL, NULL, NULL);
-- [650,700) code 8: body armour (slot 2).
INSERT INTO gear VALUES (650, 'Leather Armor', 'Light armour of leather.', 2, 8, 8, 4, 0, 1, 0, 339, 25, 60, 301, 3, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (651, 'Iron Armor', 'Solid plate armour.', 1, 8, 15, 5, 0, 2, 4, 330, 40, 150, 200, 4, 301, 1, NULL, NULL);
-- [700,750) code 9: headgear (slot 3).
INSERT INTO gear VALUES (700, 'Leather Cap', 'A cap that brings luck.', 2, 9, 4, 2, 0, 1, 5, 342, 12, 30, 301, 1, NULL, NULL, NULL, NULL);
-- [750,800) code 10: rings (slot 4; atk = attribute bonus base, matk = magic bonus base).
INSERT INTO gear VALUES (750, 'Silver Ring', 'A ring that raises one attribute.', 2, 10, 3, 4, 0, 1, 3, 336, 30, 120, 200, 1, 5, 1, NULL, NULL);
-- [800,1001) code 11: adventure (assist) items, kept in table material like materials.
INSERT INTO gear VALUES (800, 'Herb Potion', 'A potion to take along on an adventure.', 0, 11, 3, 0, 0, 800, 0, NULL, 10, 15, 3, 2, NULL, NULL, NULL, NULL);

-- [1001,1101) code 12: elements, chosen at the magic lab: 1001 + (grow-1)*6 + element-1.
INSERT INTO gear VALUES (1001, 'Metal Essence', 'Gives gear the Metal element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 0, 1, NULL, NULL);
INSERT INTO gear VALUES (1002, 'Wood Essence', 'Gives gear the Wood element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 1, 1, NULL, NULL);
INSERT INTO gear VALUES (1003, 'Earth Essence', 'Gives gear the Earth element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 8, 1, NULL, NULL);
INSERT INTO gear VALUES (1004, 'Water Essence', 'Gives gear the Water element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 4, 1, NULL, NULL);
INSERT INTO gear VALUES (1005, 'Fire Essence', 'Gives gear the Fire element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 6, 1, NULL, NULL);
INSERT INTO gear VALUES (1006, 'Wind Essence', 'Gives gear the Wind element.', 3, 12, 0, 0, 0, 0, 0, NULL, 15, 0, 5, 1, 9, 1, NULL, NULL);
INSERT INTO gear VALUES (1007, 'Greater Metal Essence', 'Gives gear a strong Metal element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 0, 2, NULL, NULL);
INSERT INTO gear VALUES (1008, 'Greater Wood Essence', 'Gives gear a strong Wood element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 1, 2, NULL, NULL);
INSERT INTO gear VALUES (1009, 'Greater Earth Essence', 'Gives gear a strong Earth element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 8, 2, NULL, NULL);
INSERT INTO gear VALUES (1010, 'Greater Water Essence', 'Gives gear a strong Water element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 4, 2, NULL, NULL);
INSERT INTO gear VALUES (1011, 'Greater Fire Essence', 'Gives gear a strong Fire element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 6, 2, NULL, NULL);
INSERT INTO gear VALUES (1012, 'Greater Wind Essence', 'Gives gear a strong Wind element.', 3, 12, 0, 0, 0, 0, 0, NULL, 30, 0, 5, 2, 9, 2, NULL, NULL);

-- 1101 + code*4 + level: the stations (code 0 furnace .. 4 horse), levels 0..3. Levels 1..3 are
-- the upgrades (ShopItemUpgrade: price and three materials); 2 and 3 are the two final choices.
INSERT INTO gear VALUES (1101, 'Furnace', 'Smelts ore. Trains VIT.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1102, 'Brick Furnace', 'Better results and more experience.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 300, 1, 5, 0, 5, 5, 1);
INSERT INTO gear VALUES (1103, 'Blast Furnace', 'Final level: luck counts for more.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 300, 5, 200, 5, 5, 3);
INSERT INTO gear VALUES (1104, 'Rune Furnace', 'Final level: a higher base quality.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 301, 5, 201, 3, 6, 3);
INSERT INTO gear VALUES (1105, 'Forge', 'Forges metal gear. Trains STR.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1106, 'Iron Forge', 'Better results and more experience.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 300, 1, 5, 0, 5, 5, 1);
INSERT INTO gear VALUES (1107, 'Twin Forge', 'Final level: luck counts for more.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 300, 5, 200, 5, 5, 3);
INSERT INTO gear VALUES (1108, 'Dragon Forge', 'Final level: a higher base quality.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 301, 5, 201, 3, 6, 3);
INSERT INTO gear VALUES (1109, 'Work Table', 'Makes wooden and leather goods. Trains DEX.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1110, 'Sturdy Table', 'Better results and more experience.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 300, 1, 5, 0, 5, 5, 1);
INSERT INTO gear VALUES (1111, 'Precision Bench', 'Final level: luck counts for more.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 300, 5, 200, 5, 5, 3);
INSERT INTO gear VALUES (1112, 'Master Bench', 'Final level: a higher base quality.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 301, 5, 201, 3, 6, 3);
INSERT INTO gear VALUES (1113, 'Magic Lab', 'Enchants gear with elements. Trains INT.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1114, 'Arcane Lab', 'Better results and more experience.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 300, 1, 5, 0, 5, 5, 1);
INSERT INTO gear VALUES (1115, 'Star Lab', 'Final level: luck counts for more.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 300, 5, 200, 5, 5, 3);
INSERT INTO gear VALUES (1116, 'Sage Lab', 'Final level: a higher base quality.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 301, 5, 201, 3, 6, 3);
INSERT INTO gear VALUES (1117, 'Horse', 'Carries a worker on adventures.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1118, 'Trained Horse', 'A steadier ride.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 300, 1, 5, 0, 5, 5, 1);
INSERT INTO gear VALUES (1119, 'Swift Horse', 'Final level: a fast ride.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 300, 5, 200, 5, 5, 3);
INSERT INTO gear VALUES (1120, 'War Horse', 'Final level: a brave ride.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 1000, 301, 5, 201, 3, 6, 3);
-- 1121..1125: chest pictures (1121 not bought yet, 1121+level+1 for levels 0..3, 1125 full).
INSERT INTO gear VALUES (1121, 'Chest', 'Holds 10 pieces of gear.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1122, 'Wooden Chest', 'Holds 10 pieces of gear.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1123, 'Iron Chest', 'Holds 20 pieces of gear.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1124, 'Silver Chest', 'Holds 30 pieces of gear.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO gear VALUES (1125, 'Golden Chest', 'Holds 40 or more pieces of gear.', 6, 0, 0, 0, 0, 0, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);

-- ---------------------------------------------------------------------------------------------
-- enemy: read by StuffDBmanager.PutDBinEnemy, UI_Skill (bestiary), DisplaySkills, ID,
-- AdvantureControl. Hard versions at ID+100; 78/178 is the last boss (drops the stone 112).
-- magic 0 neutral, 1..6 its element (MDEF counts only for that element). skill0..4 NULL where
-- absent (Exist). item0..2 the drops. exp the experience (JP) it gives.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE enemy (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    HP INTEGER,
    STR INTEGER,
    DEX INTEGER,
    INT INTEGER,
    VIT INTEGER,
    LUK INTEGER,
    ATK INTEGER,
    DEF INTEGER,
    magic INTEGER,
    MATK INTEGER,
    MDEF INTEGER,
    skill0 INTEGER,
    skill1 INTEGER,
    skill2 INTEGER,
    skill3 INTEGER,
    skill4 INTEGER,
    skillrate INTEGER,
    item0 INTEGER,
    item1 INTEGER,
    item2 INTEGER,
    exp INTEGER
);
INSERT INTO enemy VALUES (0, 'Slime', 'A soft, slow blob. Harmless.', 30, 3, 4, 1, 2, 1, 2, 0, 0, 0, 0, NULL, NULL, NULL, NULL, NULL, 1, 4, 4, 3, 4);
INSERT INTO enemy VALUES (1, 'Wolf', 'A fast hunter of the fields.', 50, 8, 10, 1, 3, 4, 5, 1, 0, 0, 0, NULL, NULL, NULL, NULL, NULL, 1, 2, 2, 3, 6);
INSERT INTO enemy VALUES (2, 'Fire Imp', 'A little devil that throws fire.', 45, 5, 8, 10, 3, 3, 3, 1, 5, 6, 8, 326, NULL, NULL, NULL, NULL, 1, 6, 5, 6, 8);
INSERT INTO enemy VALUES (3, 'Goblin Chief', 'Leader of the meadow goblins.', 120, 12, 8, 3, 6, 6, 8, 3, 0, 0, 0, 208, NULL, NULL, NULL, NULL, 1, 0, 1, 5, 15);
INSERT INTO enemy VALUES (4, 'Skeleton', 'Old bones that will not rest.', 90, 14, 9, 2, 8, 3, 10, 4, 3, 5, 10, NULL, NULL, NULL, NULL, NULL, 1, 8, 0, 8, 14);
INSERT INTO enemy VALUES (5, 'Dark Knight', 'Guard of the Dark Lord.', 250, 22, 14, 8, 14, 8, 18, 8, 6, 10, 15, 214, NULL, NULL, NULL, NULL, 1, 0, 5, 9, 40);
INSERT INTO enemy VALUES (78, 'Dark Lord', 'Master of the lair. He keeps the Dark Stone.', 500, 30, 18, 25, 20, 15, 25, 12, 1, 20, 25, 208, NULL, NULL, NULL, NULL, 1, 112, 5, 5, 100);
INSERT INTO enemy VALUES (100, 'Slime', 'A soft, slow blob. Harmless.', 60, 5, 6, 2, 3, 2, 4, 1, 0, 0, 0, NULL, NULL, NULL, NULL, NULL, 1, 4, 5, 3, 8);
INSERT INTO enemy VALUES (101, 'Wolf', 'A fast hunter of the fields.', 100, 12, 15, 2, 5, 6, 8, 2, 0, 0, 0, 208, NULL, NULL, NULL, NULL, 1, 2, 2, 9, 12);
INSERT INTO enemy VALUES (102, 'Fire Imp', 'A little devil that throws fire.', 90, 8, 12, 15, 5, 5, 5, 2, 5, 10, 12, 326, NULL, NULL, NULL, NULL, 1, 6, 5, 6, 16);
INSERT INTO enemy VALUES (103, 'Goblin Chief', 'Leader of the meadow goblins.', 240, 18, 12, 5, 9, 9, 12, 5, 0, 0, 0, 208, NULL, NULL, NULL, NULL, 1, 0, 201, 5, 30);
INSERT INTO enemy VALUES (104, 'Skeleton', 'Old bones that will not rest.', 180, 21, 14, 3, 12, 5, 15, 6, 3, 8, 15, NULL, NULL, NULL, NULL, NULL, 1, 8, 0, 8, 28);
INSERT INTO enemy VALUES (105, 'Dark Knight', 'Guard of the Dark Lord.', 500, 33, 21, 12, 21, 12, 27, 12, 6, 15, 22, 214, NULL, NULL, NULL, NULL, 1, 201, 5, 9, 80);
INSERT INTO enemy VALUES (178, 'Dark Lord', 'Master of the lair, at his full strength.', 1000, 45, 27, 38, 30, 22, 38, 18, 1, 30, 38, 208, NULL, NULL, NULL, NULL, 1, 112, 5, 201, 200);

-- ---------------------------------------------------------------------------------------------
-- stuff: the characters (MainControl.PutNewStuffIntoGame copies the stats into User stuff;
-- DisplayStuffs loops 0 .. Count(ID)-1; Mission shows name of its people). 0 and 1 are the two
-- boss characters, 2.. the hires (joined by the S rewards of missions 0, 5 and 11).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE stuff (
    ID INTEGER,
    name_en TEXT,
    HP INTEGER,
    STR INTEGER,
    DEX INTEGER,
    INT INTEGER,
    VIT INTEGER,
    LUK INTEGER
);
INSERT INTO stuff VALUES (0, 'Master Bram', 200, 20, 15, 15, 20, 15);
INSERT INTO stuff VALUES (1, 'Madam Rosa', 180, 15, 20, 20, 15, 20);
INSERT INTO stuff VALUES (2, 'Anna', 100, 10, 12, 8, 10, 10);
INSERT INTO stuff VALUES (3, 'Bruno', 130, 16, 8, 5, 14, 7);
INSERT INTO stuff VALUES (4, 'Cleo', 90, 6, 10, 16, 8, 12);

-- ---------------------------------------------------------------------------------------------
-- Mission: read by Mission, MissionDisplay, MainControl.ReceiveMissionReword, EventControl.
--   required (first entry picks the kind, entries joined by @):
--     Z<n> flag test (0 always, 1 mission 182/205/214 done, 2 furnace and forge owned,
--     3 boss skill 4 bought); C<gold> pay gold; G<material>@N<count> give materials;
--     W<gear>@N<count>[@M<element>][@A<min ATKmax>][@I<min MATKmax>] gear in storage
--     (taken, except for mission 1); K<enemy>@N<count>@T<99 or staff> enemies beaten (99: by
--     anyone, else by that staff; ID and ID+-100 both count); S<skill>@N<staff> skill mastered.
--   reward: C<gold>, G<material>^<count>, I<n> (one more skill slot for the mission's people),
--     R<gear> recipe, D<n> decoration groups up to n, S<staff> new hire, A<adventure>.
--   mission: follow-ups opened (M<id>@...); mission_bond: missions closed (set to 1) with it;
--   event: its own ID when delivering plays event lines (Event table), NULL otherwise.
-- Tutorial: 0 (event at new game) -> 1 (deliver the wooden sword) -> 2 (beat a slime) ->
-- everything open; 10 is the ending, played when the stone 112 comes home (tutorial 99).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Mission (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    people INTEGER,
    required TEXT,
    reward TEXT,
    mission TEXT,
    mission_bond TEXT,
    event INTEGER
);
INSERT INTO Mission VALUES (0, 'A new owner', 'Take over the little shop.', 0, 'Z0', 'C200@S2@G1^4', 'M1', NULL, 0);
INSERT INTO Mission VALUES (1, 'First order', 'Make a Wooden Sword and show it to me.', 0, 'W400@N1', 'C250@A0', 'M2', NULL, NULL);
INSERT INTO Mission VALUES (2, 'Slime trouble', 'Slimes are eating the crops. Beat one on an adventure.', 0, 'K0@N1@T99', 'C300@G0^6@R300', 'M3@M4@M5@M7@M9@M182@M205', NULL, NULL);
INSERT INTO Mission VALUES (3, 'Ingots wanted', 'Bring me 3 Iron Ingots from the furnace.', 2, 'G200@N3', 'C150@I1@R600', NULL, NULL, NULL);
INSERT INTO Mission VALUES (4, 'A real smithy', 'Own a furnace and a forge.', 0, 'Z2', 'R450@R601@R651@G200^2', NULL, NULL, NULL);
INSERT INTO Mission VALUES (5, 'A sharp blade', 'An Iron Sword with at least 15 ATK.', 2, 'W401@N1@A15', 'C400@S3', 'M6', NULL, NULL);
INSERT INTO Mission VALUES (6, 'A blade of fire', 'An Iron Sword with Fire magic of at least 8.', 3, 'W401@N1@M5@I8', 'C800@A4', NULL, NULL, NULL);
INSERT INTO Mission VALUES (7, 'Wolf hunt', 'Anna, beat 3 wolves yourself.', 2, 'K1@N3@T2', 'G5^3@C200@A2', NULL, NULL, NULL);
INSERT INTO Mission VALUES (8, 'Master the blade', 'Anna, master Power Strike.', 2, 'S1@N2', 'I1@C300', NULL, NULL, NULL);
INSERT INTO Mission VALUES (9, 'Run a tight ship', 'Learn the boss skill Organization.', 0, 'Z3', 'C500@D1', NULL, NULL, NULL);
INSERT INTO Mission VALUES (10, 'The Dark Stone', 'Bring back the stone of the Dark Lord.', 0, 'Z0', 'C10000@A6', NULL, NULL, 10);
INSERT INTO Mission VALUES (11, 'Word spreads', 'People talk about your shop. Someone wants to join.', 4, 'Z1', 'S4@R500@R550', NULL, NULL, 11);
INSERT INTO Mission VALUES (182, 'Help the guard', 'The town guard needs 100 G for new spears.', 2, 'C100', 'R301@R650@R700', 'M11', 'M205', NULL);
INSERT INTO Mission VALUES (205, 'Help the merchant', 'A merchant needs 2 Planks for his cart.', 0, 'G300@N2', 'R301@R750@G5^2', 'M11', 'M182', NULL);

-- ---------------------------------------------------------------------------------------------
-- Event: the lines of the events (EventControl.Act): ID = event*100 + line, lines from 0 with
-- no gaps; the boss speaks them, then the reward of the mission with the event's ID is paid.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Event (
    ID INTEGER,
    English TEXT
);
INSERT INTO Event VALUES (0, 'Welcome! From today this little shop is yours.');
INSERT INTO Event VALUES (1, 'I am too old to swing a hammer, but I will give you advice.');
INSERT INTO Event VALUES (2, 'Here is some gold and some wood. And Anna will help you.');
INSERT INTO Event VALUES (3, 'First we need a work table. Let''s go shopping!');
INSERT INTO Event VALUES (1000, 'You brought back the Dark Stone!');
INSERT INTO Event VALUES (1001, 'The Dark Lord is gone and the town is safe again.');
INSERT INTO Event VALUES (1002, 'Our shop is the most famous in the land. Thank you!');
INSERT INTO Event VALUES (1100, 'Everyone in town talks about our shop now.');
INSERT INTO Event VALUES (1101, 'A young mage named Cleo asked to work here.');
INSERT INTO Event VALUES (1102, 'She brought plans for a bow and a staff. Welcome, Cleo!');

-- ---------------------------------------------------------------------------------------------
-- Advanture: the adventures, ID = code*4 + difficulty (0,1 green; 2,3 red). Read by
-- CraftUIControl (board), MainControl (A reward), AdvantureControl: enemies e0..e4, then the
-- bosses boss0 and boss1 (all filled); materials found on the way m0..m13 (NULL where absent).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Advanture (
    ID INTEGER,
    name_en TEXT,
    e0 INTEGER, e1 INTEGER, e2 INTEGER, e3 INTEGER, e4 INTEGER,
    boss0 INTEGER, boss1 INTEGER,
    m0 INTEGER, m1 INTEGER, m2 INTEGER, m3 INTEGER, m4 INTEGER, m5 INTEGER, m6 INTEGER,
    m7 INTEGER, m8 INTEGER, m9 INTEGER, m10 INTEGER, m11 INTEGER, m12 INTEGER, m13 INTEGER
);
INSERT INTO Advanture VALUES (0, 'Green Meadow', 0, 0, 1, 0, 1, 3, 2, 0, 1, 3, 2, 5, 8, 9, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO Advanture VALUES (2, 'Green Meadow', 100, 100, 101, 100, 101, 103, 102, 0, 1, 3, 2, 5, 8, 9, 6, 4, NULL, NULL, NULL, NULL, NULL);
INSERT INTO Advanture VALUES (4, 'Dark Lair', 1, 4, 2, 4, 1, 5, 78, 0, 5, 6, 8, 9, 4, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO Advanture VALUES (6, 'Dark Lair', 101, 104, 102, 104, 101, 105, 178, 0, 5, 6, 8, 9, 4, 1, 2, NULL, NULL, NULL, NULL, NULL, NULL);

-- ---------------------------------------------------------------------------------------------
-- Skill: skills taught by gear and used by enemies (CraftUIControl, ButtonConvert, CraftResult,
-- UI_Skill, DisplaySkills, AdvantureResult). exp = experience to master it (then 999 in User
-- stuff_skill). Groups by SkillCode: [0,200) combat, [200,300) special, [300,330) element,
-- [330,500) attribute. The effects of 201-254 and 311-345 are coded in StuffDBmanager,
-- UI_shop, fomula; 205 and 242 are added to the last boss by PutDBinEnemy.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Skill (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    exp INTEGER
);
INSERT INTO Skill VALUES (1, 'Power Strike', 'Now and then a heavy blow for double damage.', 20);
INSERT INTO Skill VALUES (201, 'Dual Wield', 'The off hand can hold a one-handed weapon.', 40);
INSERT INTO Skill VALUES (204, 'Shield Bash', 'The main hand can hold a shield.', 40);
INSERT INTO Skill VALUES (205, 'Bomb', 'A blast that hurts everyone nearby.', 999);
INSERT INTO Skill VALUES (208, 'Quick Shot', 'Attacks more often.', 40);
INSERT INTO Skill VALUES (214, 'Great Weapon', 'Two-handed weapons deal 10% more.', 60);
INSERT INTO Skill VALUES (242, 'Dark Wave', 'The Dark Lord''s strongest spell.', 999);
INSERT INTO Skill VALUES (252, 'Shield Guard', 'Shields in hand give 5% more defence.', 40);
INSERT INTO Skill VALUES (319, 'Element Mastery', 'Element damage +15%.', 60);
INSERT INTO Skill VALUES (326, 'Fire Skin', 'Takes 20% less Water damage.', 60);
INSERT INTO Skill VALUES (330, 'Strength Up', 'STR +10.', 50);
INSERT INTO Skill VALUES (336, 'Wisdom Up', 'INT +10.', 50);
INSERT INTO Skill VALUES (339, 'Toughness Up', 'VIT +10.', 50);
INSERT INTO Skill VALUES (342, 'Luck Up', 'LUK +10.', 50);

-- ---------------------------------------------------------------------------------------------
-- Skill_boss: the boss skills (Shop_Boss_skills): row = skill*4 + tier for skills 0..4
-- (user_data BossSkills<skill> holds the tier bought), row 20 the one-tier skill 5.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Skill_boss (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    price INTEGER
);
INSERT INTO Skill_boss VALUES (0, 'Haggling I', 'Crafts and adventures cost 10% less.', 200);
INSERT INTO Skill_boss VALUES (1, 'Haggling II', 'Crafts and adventures cost 20% less.', 500);
INSERT INTO Skill_boss VALUES (2, 'Haggling III', 'Crafts and adventures cost 30% less.', 1000);
INSERT INTO Skill_boss VALUES (3, 'Haggling IV', 'Crafts and adventures cost 50% less.', 2000);
INSERT INTO Skill_boss VALUES (4, 'Quick Hands I', 'Crafting takes 10% less time.', 200);
INSERT INTO Skill_boss VALUES (5, 'Quick Hands II', 'Crafting takes 20% less time.', 500);
INSERT INTO Skill_boss VALUES (6, 'Quick Hands III', 'Crafting takes 30% less time.', 1000);
INSERT INTO Skill_boss VALUES (7, 'Quick Hands IV', 'Crafting takes 50% less time.', 2000);
INSERT INTO Skill_boss VALUES (8, 'Lucky Charm I', 'Great results come more often.', 300);
INSERT INTO Skill_boss VALUES (9, 'Lucky Charm II', 'Great results come even more often.', 600);
INSERT INTO Skill_boss VALUES (10, 'Lucky Charm III', 'Great results come very often.', 1200);
INSERT INTO Skill_boss VALUES (11, 'Lucky Charm IV', 'Great results come most often.', 2500);
INSERT INTO Skill_boss VALUES (12, 'Salesmanship I', 'New gear sells for 10% more.', 300);
INSERT INTO Skill_boss VALUES (13, 'Salesmanship II', 'New gear sells for 20% more.', 600);
INSERT INTO Skill_boss VALUES (14, 'Salesmanship III', 'New gear sells for 30% more.', 1200);
INSERT INTO Skill_boss VALUES (15, 'Salesmanship IV', 'New gear sells for 50% more.', 2500);
INSERT INTO Skill_boss VALUES (16, 'Organization I', 'Each station can queue 2 crafts.', 200);
INSERT INTO Skill_boss VALUES (17, 'Organization II', 'Each station can queue 4 crafts.', 500);
INSERT INTO Skill_boss VALUES (18, 'Organization III', 'Each station can queue 6 crafts.', 1000);
INSERT INTO Skill_boss VALUES (19, 'Organization IV', 'Each station can queue 8 crafts.', 2000);
INSERT INTO Skill_boss VALUES (20, 'Name Tags', 'You can rename your staff.', 100);

-- ---------------------------------------------------------------------------------------------
-- Shop_item_purchase: the shop's goods (Shop_item_purchase, Shop_Boss_skills): 0..4 the
-- stations in AF.ItemName order (price * copies owned + 1), 5 a chest, 6 a chest upgrade
-- (price * (level + 1)), 7 the "sold out" label.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Shop_item_purchase (
    ID INTEGER,
    name_en TEXT,
    detail_en TEXT,
    price INTEGER
);
INSERT INTO Shop_item_purchase VALUES (0, 'Furnace', 'Smelts ore into ingots. Trains VIT.', 200);
INSERT INTO Shop_item_purchase VALUES (1, 'Forge', 'Forges metal weapons and armour. Trains STR.', 300);
INSERT INTO Shop_item_purchase VALUES (2, 'Work Table', 'Makes wooden and leather goods. Trains DEX.', 100);
INSERT INTO Shop_item_purchase VALUES (3, 'Magic Lab', 'Enchants gear with elements. Trains INT.', 500);
INSERT INTO Shop_item_purchase VALUES (4, 'Horse', 'Sends a worker on adventures.', 150);
INSERT INTO Shop_item_purchase VALUES (5, 'Chest', 'Room for 10 pieces of gear.', 50);
INSERT INTO Shop_item_purchase VALUES (6, 'Chest Upgrade', 'Room for 10 more pieces of gear.', 100);
INSERT INTO Shop_item_purchase VALUES (7, 'Sold out', 'You already own it all.', 0);

-- ---------------------------------------------------------------------------------------------
-- Nametitle: name parts of crafted gear (fomula.GearNameSetter / GearNameGenerater,
-- CraftUIControl). ATK_en: 0..9 by attack quality, 10 the prefix of weak magic, 30..53 rings
-- (30 + tier*6 + attribute). MATK_en: 0..29 = tier*6 + element-1. Unused cells are ''.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Nametitle (
    ID INTEGER,
    ATK_en TEXT,
    MATK_en TEXT
);
INSERT INTO Nametitle VALUES (0, 'Legendary', 'Metal');
INSERT INTO Nametitle VALUES (1, 'Heroic', 'Wood');
INSERT INTO Nametitle VALUES (2, 'Perfect', 'Earth');
INSERT INTO Nametitle VALUES (3, 'Excellent', 'Water');
INSERT INTO Nametitle VALUES (4, 'Superior', 'Fire');
INSERT INTO Nametitle VALUES (5, 'Sturdy', 'Wind');
INSERT INTO Nametitle VALUES (6, 'Wild', 'Strong Metal');
INSERT INTO Nametitle VALUES (7, 'Fine', 'Strong Wood');
INSERT INTO Nametitle VALUES (8, 'Plain', 'Strong Earth');
INSERT INTO Nametitle VALUES (9, 'Crude', 'Strong Water');
INSERT INTO Nametitle VALUES (10, 'Faint', 'Strong Fire');
INSERT INTO Nametitle VALUES (11, '', 'Strong Wind');
INSERT INTO Nametitle VALUES (12, '', 'Mighty Metal');
INSERT INTO Nametitle VALUES (13, '', 'Mighty Wood');
INSERT INTO Nametitle VALUES (14, '', 'Mighty Earth');
INSERT INTO Nametitle VALUES (15, '', 'Mighty Water');
INSERT INTO Nametitle VALUES (16, '', 'Mighty Fire');
INSERT INTO Nametitle VALUES (17, '', 'Mighty Wind');
INSERT INTO Nametitle VALUES (18, '', 'Grand Metal');
INSERT INTO Nametitle VALUES (19, '', 'Grand Wood');
INSERT INTO Nametitle VALUES (20, '', 'Grand Earth');
INSERT INTO Nametitle VALUES (21, '', 'Grand Water');
INSERT INTO Nametitle VALUES (22, '', 'Grand Fire');
INSERT INTO Nametitle VALUES (23, '', 'Grand Wind');
INSERT INTO Nametitle VALUES (24, '', 'Divine Metal');
INSERT INTO Nametitle VALUES (25, '', 'Divine Wood');
INSERT INTO Nametitle VALUES (26, '', 'Divine Earth');
INSERT INTO Nametitle VALUES (27, '', 'Divine Water');
INSERT INTO Nametitle VALUES (28, '', 'Divine Fire');
INSERT INTO Nametitle VALUES (29, '', 'Divine Wind');
INSERT INTO Nametitle VALUES (30, 'Minor Vital', '');
INSERT INTO Nametitle VALUES (31, 'Minor Strong', '');
INSERT INTO Nametitle VALUES (32, 'Minor Swift', '');
INSERT INTO Nametitle VALUES (33, 'Minor Wise', '');
INSERT INTO Nametitle VALUES (34, 'Minor Tough', '');
INSERT INTO Nametitle VALUES (35, 'Minor Lucky', '');
INSERT INTO Nametitle VALUES (36, 'Vital', '');
INSERT INTO Nametitle VALUES (37, 'Strong', '');
INSERT INTO Nametitle VALUES (38, 'Swift', '');
INSERT INTO Nametitle VALUES (39, 'Wise', '');
INSERT INTO Nametitle VALUES (40, 'Tough', '');
INSERT INTO Nametitle VALUES (41, 'Lucky', '');
INSERT INTO Nametitle VALUES (42, 'Greater Vital', '');
INSERT INTO Nametitle VALUES (43, 'Greater Strong', '');
INSERT INTO Nametitle VALUES (44, 'Greater Swift', '');
INSERT INTO Nametitle VALUES (45, 'Greater Wise', '');
INSERT INTO Nametitle VALUES (46, 'Greater Tough', '');
INSERT INTO Nametitle VALUES (47, 'Greater Lucky', '');
INSERT INTO Nametitle VALUES (48, 'Grand Vital', '');
INSERT INTO Nametitle VALUES (49, 'Grand Strong', '');
INSERT INTO Nametitle VALUES (50, 'Grand Swift', '');
INSERT INTO Nametitle VALUES (51, 'Grand Wise', '');
INSERT INTO Nametitle VALUES (52, 'Grand Tough', '');
INSERT INTO Nametitle VALUES (53, 'Grand Lucky', '');

-- ---------------------------------------------------------------------------------------------
-- Language: the UI strings, read by MainControl.GetString(ID) and ReadString("Language", ...).
-- Some are glued to other text, hence the leading spaces.
-- 300..306 are the lines of the customer (NPCmoveInAndTalk) and the adventure log (AdvantureControl).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Language (
    ID INTEGER,
    English TEXT
);
INSERT INTO Language VALUES (0, 'Skill');
INSERT INTO Language VALUES (1, 'Sell');
INSERT INTO Language VALUES (2, 'Any hand');
INSERT INTO Language VALUES (3, 'One-handed');
INSERT INTO Language VALUES (4, 'Two-handed');
INSERT INTO Language VALUES (5, 'Metal');
INSERT INTO Language VALUES (6, 'Wood');
INSERT INTO Language VALUES (7, 'Earth');
INSERT INTO Language VALUES (8, 'Water');
INSERT INTO Language VALUES (9, 'Fire');
INSERT INTO Language VALUES (10, 'Wind');
INSERT INTO Language VALUES (11, 'growth');
INSERT INTO Language VALUES (12, 'Combat skill');
INSERT INTO Language VALUES (13, 'Special skill');
INSERT INTO Language VALUES (14, 'Element skill');
INSERT INTO Language VALUES (15, 'Attribute skill');
INSERT INTO Language VALUES (16, 'Price ');
INSERT INTO Language VALUES (17, 'Made by');
INSERT INTO Language VALUES (18, 'Close');
INSERT INTO Language VALUES (19, 'Upgrade');
INSERT INTO Language VALUES (21, 'Cost');
INSERT INTO Language VALUES (22, 'Detail');
INSERT INTO Language VALUES (23, 'Nothing in progress');
INSERT INTO Language VALUES (24, ' speeds up the work here.');
INSERT INTO Language VALUES (25, 'Working here trains ');
INSERT INTO Language VALUES (26, 'Max level');
INSERT INTO Language VALUES (27, 'This worker has no skill to choose yet.');
INSERT INTO Language VALUES (28, 'Mastered');
INSERT INTO Language VALUES (30, 'Item');
INSERT INTO Language VALUES (31, 'Ready');
INSERT INTO Language VALUES (32, 'On an adventure');
INSERT INTO Language VALUES (33, 'Choose an adventure');
INSERT INTO Language VALUES (34, 'Progress');
INSERT INTO Language VALUES (35, 'Normal');
INSERT INTO Language VALUES (36, 'Difficult');
INSERT INTO Language VALUES (37, 'Hard');
INSERT INTO Language VALUES (38, 'Hell');
INSERT INTO Language VALUES (39, 'Go!');
INSERT INTO Language VALUES (40, 'Assist item');
INSERT INTO Language VALUES (41, 'You have no adventure items.');
INSERT INTO Language VALUES (42, 'Take along');
INSERT INTO Language VALUES (43, 'Owned:');
INSERT INTO Language VALUES (44, 'Neutral');
INSERT INTO Language VALUES (45, 'Craft');
INSERT INTO Language VALUES (46, 'Not enough materials.');
INSERT INTO Language VALUES (47, 'Notice');
INSERT INTO Language VALUES (48, 'Empty');
INSERT INTO Language VALUES (49, 'No skill');
INSERT INTO Language VALUES (50, 'This skill is already set.');
INSERT INTO Language VALUES (55, 'Worn gear');
INSERT INTO Language VALUES (56, 'Skills');
INSERT INTO Language VALUES (59, 'Gear');
INSERT INTO Language VALUES (60, 'Equip');
INSERT INTO Language VALUES (63, 'Bestiary');
INSERT INTO Language VALUES (64, 'You have no gear for this slot.');
INSERT INTO Language VALUES (65, 'No worker');
INSERT INTO Language VALUES (66, 'Nobody works here. Put a staff member to work first.');
INSERT INTO Language VALUES (73, 'Found:');
INSERT INTO Language VALUES (74, 'OK');
INSERT INTO Language VALUES (76, ' mastered ');
INSERT INTO Language VALUES (77, 'Skill mastered');
INSERT INTO Language VALUES (86, ' made ');
INSERT INTO Language VALUES (87, ' enchanted ');
INSERT INTO Language VALUES (88, ' x ');
INSERT INTO Language VALUES (89, ' and ');
INSERT INTO Language VALUES (90, 'Welcome to the shop!');
INSERT INTO Language VALUES (91, '???');
INSERT INTO Language VALUES (92, 'No station');
INSERT INTO Language VALUES (93, 'Combat');
INSERT INTO Language VALUES (94, 'Special');
INSERT INTO Language VALUES (95, 'Element');
INSERT INTO Language VALUES (96, 'Attribute');
INSERT INTO Language VALUES (97, 'The Dark Stone');
INSERT INTO Language VALUES (98, 'A collector bought the Dark Stone for ');
INSERT INTO Language VALUES (102, 'The storage is full.');
INSERT INTO Language VALUES (115, 'The storage is empty.');
INSERT INTO Language VALUES (174, 'Not enough money.');
INSERT INTO Language VALUES (178, 'A new worker joined the shop!');
INSERT INTO Language VALUES (179, 'Mission complete');
INSERT INTO Language VALUES (180, 'New worker');
INSERT INTO Language VALUES (182, 'New adventure: ');
INSERT INTO Language VALUES (183, 'Reward');
INSERT INTO Language VALUES (184, 'New adventure');
INSERT INTO Language VALUES (185, 'New recipe');
INSERT INTO Language VALUES (186, ' +1 skill slot');
INSERT INTO Language VALUES (187, 'The adventure failed. Nothing was brought back.');
INSERT INTO Language VALUES (188, 'Take off');
INSERT INTO Language VALUES (189, 'Work');
INSERT INTO Language VALUES (216, 'Tutorial');
INSERT INTO Language VALUES (219, 'STR: faster at the forge, stronger weapons.');
INSERT INTO Language VALUES (220, 'DEX: faster at the work table, better goods.');
INSERT INTO Language VALUES (221, 'INT: faster at the magic lab, stronger elements.');
INSERT INTO Language VALUES (222, 'VIT: faster at the furnace, and more materials come out.');
INSERT INTO Language VALUES (223, 'LUK: decides how good the result is.');
INSERT INTO Language VALUES (224, 'Each craft costs the average of the worker''s STR, DEX, INT, VIT and LUK in gold.');
INSERT INTO Language VALUES (225, 'Hint');
INSERT INTO Language VALUES (226, 'Business is good today!');
INSERT INTO Language VALUES (227, 'Keep the chests tidy.');
INSERT INTO Language VALUES (228, 'A good smith listens to the metal.');
INSERT INTO Language VALUES (229, 'Have you checked the missions?');
INSERT INTO Language VALUES (230, 'Adventures make our staff stronger.');
INSERT INTO Language VALUES (231, 'I was a great smith once, you know.');
INSERT INTO Language VALUES (269, ' can be crafted now.');
INSERT INTO Language VALUES (270, 'The End');
INSERT INTO Language VALUES (271, 'You beat the Dark Lord and brought back his stone. Thank you for playing!');
INSERT INTO Language VALUES (274, ' came back from the adventure.');
INSERT INTO Language VALUES (279, 'Woof!');
INSERT INTO Language VALUES (280, 'Purr...');
INSERT INTO Language VALUES (281, 'Hint:');
INSERT INTO Language VALUES (282, 'Hero');
INSERT INTO Language VALUES (283, 'This worker beat the Dark Lord at his full strength.');
INSERT INTO Language VALUES (284, 'New decorations');
INSERT INTO Language VALUES (285, 'New decorations are on sale!');
INSERT INTO Language VALUES (287, 'The storage is full! The item waits at its station.');
INSERT INTO Language VALUES (288, 'A hunter keeps the off hand free.');
INSERT INTO Language VALUES (297, 'Sell all');
INSERT INTO Language VALUES (300, 'I will take it for ');
INSERT INTO Language VALUES (301, ' attacks ');
INSERT INTO Language VALUES (302, ' damage');
INSERT INTO Language VALUES (303, ' is beaten!');
INSERT INTO Language VALUES (304, ' found ');
INSERT INTO Language VALUES (305, ' fell and comes home.');
INSERT INTO Language VALUES (306, 'The adventure is over!');

-- ---------------------------------------------------------------------------------------------
-- tutorial: the tutor window's pages (TutorUI.SetTutor, MainControl.SetTutorUI/ShowTutorial,
-- paging walks 0..34) and the hints of the adventure page (UI_advanture, 35..57). TutorUI keeps
-- <color=...> tags and drops '@'; the hints, shown as they are, have neither.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE tutorial (
    ID INTEGER,
    English TEXT
);
INSERT INTO tutorial VALUES (0, 'The shop is yours now! First we need a work table. Press the <color=#ffff00ff>Shop</color> button.');
INSERT INTO tutorial VALUES (1, 'Buy a Work Table here. A worker can make simple gear on it.');
INSERT INTO tutorial VALUES (2, 'First a Work Table, then a Chest: finished gear is kept in the chest.');
INSERT INTO tutorial VALUES (3, 'Now put Anna to work. Press the <color=#ffff00ff>Staff</color> button.');
INSERT INTO tutorial VALUES (4, 'Press Work next to Anna to send her to a free station.');
INSERT INTO tutorial VALUES (5, 'Anna stands at the Work Table. Click the table to see what it makes.');
INSERT INTO tutorial VALUES (6, 'Click the Wooden Sword, then click it again to start crafting.');
INSERT INTO tutorial VALUES (7, 'Each craft costs gold and materials. The worker decides cost and quality.');
INSERT INTO tutorial VALUES (8, 'The bar over the station shows the progress. Wait for the sword.');
INSERT INTO tutorial VALUES (9, 'Finished gear goes into the chest. Click a chest to see or sell it.');
INSERT INTO tutorial VALUES (10, 'The sword is done and lies in the chest.');
INSERT INTO tutorial VALUES (11, 'Someone asked for a sword. Open <color=#ffff00ff>Missions</color> and deliver it.');
INSERT INTO tutorial VALUES (12, 'Workers can go on adventures on a Horse. Buy one in the Shop.');
INSERT INTO tutorial VALUES (13, 'Press the Move button to rearrange the shop.');
INSERT INTO tutorial VALUES (14, 'Drag Anna onto the Horse, then press Move again.');
INSERT INTO tutorial VALUES (15, 'Adventurers need gear. Open Staff.');
INSERT INTO tutorial VALUES (16, 'Press Detail next to Anna.');
INSERT INTO tutorial VALUES (17, 'This is her card. Click the main hand slot.');
INSERT INTO tutorial VALUES (18, 'Pick the Wooden Sword and press Equip.');
INSERT INTO tutorial VALUES (19, 'Only weapons fit the main hand.');
INSERT INTO tutorial VALUES (20, 'Gear teaches skills. Click a skill slot.');
INSERT INTO tutorial VALUES (21, 'Pick the skill of the sword and set it.');
INSERT INTO tutorial VALUES (22, 'Skills grow on adventures. A mastered skill stays even without the gear.');
INSERT INTO tutorial VALUES (23, 'Ready! Click the <color=#ffff00ff>Horse</color> to send Anna out; the <color=#ffff00ff>Adventure</color> button shows her on the way.');
INSERT INTO tutorial VALUES (24, 'Choose an adventure on the board and press Go.');
INSERT INTO tutorial VALUES (25, 'The worker fights the enemies of the adventure one by one.');
INSERT INTO tutorial VALUES (26, 'Materials found on the way come home with the worker.');
INSERT INTO tutorial VALUES (27, 'Beaten enemies are written in the Bestiary.');
INSERT INTO tutorial VALUES (28, 'Experience raises attributes. Gear with growth raises them faster.');
INSERT INTO tutorial VALUES (29, 'An assist item from the board can be taken along.');
INSERT INTO tutorial VALUES (30, 'Space switches between the shop and the adventures.');
INSERT INTO tutorial VALUES (31, 'Click the Horse when the adventure is over to see the result.');
INSERT INTO tutorial VALUES (32, 'Welcome back! Open Missions: a new request is waiting.');
INSERT INTO tutorial VALUES (33, 'That is all you need to know. Every button is open now.');
INSERT INTO tutorial VALUES (34, 'Grow the shop, hire staff and find the Dark Stone. Good luck!');
INSERT INTO tutorial VALUES (35, 'VIT helps at the furnace.');
INSERT INTO tutorial VALUES (36, 'STR helps at the forge.');
INSERT INTO tutorial VALUES (37, 'DEX helps at the work table.');
INSERT INTO tutorial VALUES (38, 'INT helps at the magic lab.');
INSERT INTO tutorial VALUES (39, 'LUK makes great results more likely.');
INSERT INTO tutorial VALUES (40, 'Sell gear from a chest when it is full.');
INSERT INTO tutorial VALUES (41, 'Chest upgrades give room for more gear.');
INSERT INTO tutorial VALUES (42, 'Station upgrades make better gear.');
INSERT INTO tutorial VALUES (43, 'Boss skills help the whole shop.');
INSERT INTO tutorial VALUES (44, 'Water beats Fire, Metal beats Wood.');
INSERT INTO tutorial VALUES (45, 'Wood beats Earth, Earth beats Water.');
INSERT INTO tutorial VALUES (46, 'An element against its own element does half damage.');
INSERT INTO tutorial VALUES (47, 'Two-handed weapons hit hard.');
INSERT INTO tutorial VALUES (48, 'Shields raise defence.');
INSERT INTO tutorial VALUES (49, 'Rings raise one attribute.');
INSERT INTO tutorial VALUES (50, 'Mastered skills stay with the worker.');
INSERT INTO tutorial VALUES (51, 'More skill slots come from missions.');
INSERT INTO tutorial VALUES (52, 'Missions bring gold, recipes and new staff.');
INSERT INTO tutorial VALUES (53, 'The Bestiary shows what enemies drop.');
INSERT INTO tutorial VALUES (54, 'A worker on an adventure cannot craft.');
INSERT INTO tutorial VALUES (55, 'A beaten worker comes home with nothing.');
INSERT INTO tutorial VALUES (56, 'The Dark Lord waits in the Dark Lair.');
INSERT INTO tutorial VALUES (57, 'Click the pet: sometimes it finds a coin.');
