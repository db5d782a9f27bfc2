-- User.db: the template of a new player's database. MyDbpass (AF.User) copies it to
-- persistentDataPath on a new game. Build: sqlite3 User.db < User.sql
-- WriteInt/WriteString/WriteNull only update existing rows, and InsertInto fills the first N
-- columns in order, so the column order below is fixed by the InsertInto calls and some tables
-- start with the rows the code writes to without inserting. NULL means "not there" (Exist).
-- No primary keys: the code renumbers gear_storage IDs in place and never expects a failure.

-- user_data row 0: the save's globals (MainControl, UI_shop, CraftUIControl, Shop_Boss_skills,
-- DecorationDisplay, StartMenu). BossSkills0..5 stay NULL until bought (Exist); AdvChoice<code>
-- is the difficulty chosen for adventure code 0 and 1.
CREATE TABLE user_data (
    ID INTEGER,
    tutorial INTEGER,
    money INTEGER,
    storage INTEGER,
    CraftingNumber INTEGER,
    DecorationLock INTEGER,
    decoration_0 INTEGER,
    decoration_1 INTEGER,
    decoration_2 INTEGER,
    decoration_3 INTEGER,
    decoration_4 INTEGER,
    decoration_5 INTEGER,
    decoration_6 INTEGER,
    decoration_7 INTEGER,
    Pet INTEGER,
    BOSS INTEGER,
    BossSkills0 INTEGER,
    BossSkills1 INTEGER,
    BossSkills2 INTEGER,
    BossSkills3 INTEGER,
    BossSkills4 INTEGER,
    BossSkills5 INTEGER,
    AdvChoice0 INTEGER,
    AdvChoice1 INTEGER
);
INSERT INTO user_data VALUES (0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL, 0, 0);

-- stuff: hired staff (MainControl.PutNewStuffIntoGame inserts the row; StuffDBmanager,
-- CraftControl, AdvantureResult, UI_StuffDetail read and write it). Empty at a new game: the
-- first hire (staff 2) comes with the reward of mission 0. skill0..4 NULL = empty slot.
CREATE TABLE stuff (
    ID INTEGER,
    Name TEXT,
    HP INTEGER,
    HP_EXP INTEGER,
    STR INTEGER,
    STR_EXP INTEGER,
    DEX INTEGER,
    DEX_EXP INTEGER,
    INT INTEGER,
    INT_EXP INTEGER,
    VIT INTEGER,
    VIT_EXP INTEGER,
    LUK INTEGER,
    LUK_EXP INTEGER,
    skillLock INTEGER,
    skill0 INTEGER,
    skill1 INTEGER,
    skill2 INTEGER,
    skill3 INTEGER,
    skill4 INTEGER
);

-- gear_storage: gear in the chests, IDs 0..n-1 without gaps (UI_shop.PutGearInStorage).
CREATE TABLE gear_storage (
    ID INTEGER,
    gearID INTEGER,
    ATKname INTEGER,
    MATKname INTEGER,
    ATKmin INTEGER,
    ATKmax INTEGER,
    magic INTEGER,
    magic_ATK_min INTEGER,
    magic_ATK_max INTEGER,
    crafter INTEGER,
    price INTEGER
);

-- gear_onuse: worn gear, ID = staff*5 + slot (0 main hand, 1 off hand, 2 body, 3 head, 4 ring).
CREATE TABLE gear_onuse (
    ID INTEGER,
    gearID INTEGER,
    ATKname INTEGER,
    MATKname INTEGER,
    ATKmin INTEGER,
    ATKmax INTEGER,
    magic INTEGER,
    magic_ATK_min INTEGER,
    magic_ATK_max INTEGER,
    crafter INTEGER,
    price INTEGER
);

-- gear_temp: finished gear held at a station while the storage is full, ID = (code-1)*4 +
-- station (UI_shop.CheckGearInTemp), and gear being enchanted (PutStorageInTempForMagic takes
-- MAX(ID)+1; OnUse = element). The station rows -4..15 exist from the start with OnUse 0 so
-- that an enchanting row can never take a station's ID.
CREATE TABLE gear_temp (
    ID INTEGER,
    gearID INTEGER,
    ATKname INTEGER,
    MATKname INTEGER,
    ATKmin INTEGER,
    ATKmax INTEGER,
    magic INTEGER,
    magic_ATK_min INTEGER,
    magic_ATK_max INTEGER,
    crafter INTEGER,
    price INTEGER,
    OnUse INTEGER
);
INSERT INTO gear_temp (ID, OnUse) VALUES (-4, 0), (-3, 0), (-2, 0), (-1, 0),
    (0, 0), (1, 0), (2, 0), (3, 0), (4, 0), (5, 0), (6, 0), (7, 0),
    (8, 0), (9, 0), (10, 0), (11, 0), (12, 0), (13, 0), (14, 0), (15, 0);

-- material: owned materials and adventure items (MainControl.ChangeValue, AdvantureResult).
CREATE TABLE material (
    ID INTEGER,
    number INTEGER
);

-- CraftAvailable: recipes known (DisplayAvailableGear lists the non-NULL ones); available
-- counts how many were made. Starting recipes: Iron Ingot and Herb Potion (furnace), Iron Sword
-- (forge), Wooden Sword (work table).
CREATE TABLE CraftAvailable (
    ID INTEGER,
    available INTEGER
);
INSERT INTO CraftAvailable VALUES (200, 0), (401, 0), (400, 0), (800, 0);

-- CraftGearCodeAvailable: ID = GearCode index 0..12, one column per station (AF.ItemName);
-- non-NULL = that station shows a tab for the code (CraftUIControl.DisplayAvailableTabs, codes
-- 1..12). The rows exist from the start because the code writes them without inserting.
-- Starting tabs: furnace 1 and 11, forge 3, work table 3, magic lab 12 (elements).
CREATE TABLE CraftGearCodeAvailable (
    ID INTEGER,
    furnace INTEGER,
    forge INTEGER,
    handwork INTEGER,
    magic INTEGER,
    horse INTEGER,
    chest INTEGER,
    others INTEGER
);
INSERT INTO CraftGearCodeAvailable (ID) VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10), (11), (12);
UPDATE CraftGearCodeAvailable SET furnace = 0 WHERE ID IN (1, 11);
UPDATE CraftGearCodeAvailable SET forge = 0 WHERE ID = 3;
UPDATE CraftGearCodeAvailable SET handwork = 0 WHERE ID = 3;
UPDATE CraftGearCodeAvailable SET magic = 0 WHERE ID = 12;

-- CraftingList: the queue of each station, column <station name><station ID>, row = place in
-- the queue (0 = in progress). Rows 0..8 exist from the start: the magic lab writes without
-- inserting (CraftControl.PutNewThingsIntoCraft); its values are gear_temp IDs.
CREATE TABLE CraftingList (
    ID INTEGER,
    furnace0 INTEGER, furnace1 INTEGER, furnace2 INTEGER, furnace3 INTEGER,
    forge0 INTEGER, forge1 INTEGER, forge2 INTEGER, forge3 INTEGER,
    handwork0 INTEGER, handwork1 INTEGER, handwork2 INTEGER, handwork3 INTEGER,
    magic0 INTEGER, magic1 INTEGER, magic2 INTEGER, magic3 INTEGER
);
INSERT INTO CraftingList (ID) VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8);

-- shop_item: row = station slot 0..3; a column per station kind holds its level (chest: 0..4),
-- <kind>_user the staff working there, horse_item the assist item of that horse
-- (Shop_item_purchase inserts the rows).
CREATE TABLE shop_item (
    ID INTEGER,
    furnace INTEGER,
    forge INTEGER,
    handwork INTEGER,
    magic INTEGER,
    horse INTEGER,
    chest INTEGER,
    furnace_user INTEGER,
    forge_user INTEGER,
    handwork_user INTEGER,
    magic_user INTEGER,
    horse_user INTEGER,
    horse_item INTEGER
);

-- Mission: state of each mission opened (0 open and listed, 1 done or closed, 2 event seen).
CREATE TABLE Mission (
    ID INTEGER,
    mission INTEGER
);

-- Advanture: adventures unlocked (MainControl.UnlockAdvanture inserts), with AdvPlayed and the
-- seen flags of enemies e0..e4, bosses b0, b1 and materials m0..m13.
CREATE TABLE Advanture (
    ID INTEGER,
    AdvPlayed INTEGER,
    e0 INTEGER, e1 INTEGER, e2 INTEGER, e3 INTEGER, e4 INTEGER,
    b0 INTEGER, b1 INTEGER,
    m0 INTEGER, m1 INTEGER, m2 INTEGER, m3 INTEGER, m4 INTEGER, m5 INTEGER, m6 INTEGER,
    m7 INTEGER, m8 INTEGER, m9 INTEGER, m10 INTEGER, m11 INTEGER, m12 INTEGER, m13 INTEGER
);

-- EnemyAvailable: bestiary. A row appears when the enemy is first beaten (the hard version's
-- row tells UI_Skill to offer the hard button), so it starts empty; available = times beaten,
-- item0..2 = times each drop was found.
CREATE TABLE EnemyAvailable (
    ID INTEGER,
    available INTEGER,
    item0 INTEGER,
    item1 INTEGER,
    item2 INTEGER
);

-- stuff_skill: row = skill ID, column stuff<staff>: experience in that skill, 999 = mastered.
-- One row per skill of Sys Skill from the start (UI_shop.EquipGear writes without inserting).
CREATE TABLE stuff_skill (
    ID INTEGER,
    stuff0 INTEGER,
    stuff1 INTEGER,
    stuff2 INTEGER,
    stuff3 INTEGER,
    stuff4 INTEGER
);
INSERT INTO stuff_skill (ID) VALUES (1), (201), (204), (205), (208), (214), (242), (252), (319), (326), (330), (336), (339), (342);

-- stuff_enemy: row = enemy ID, column stuff<staff>: times that staff beat it (Mission K test,
-- UI_StuffDetail's sign for 178). One row per Sys enemy from the start.
CREATE TABLE stuff_enemy (
    ID INTEGER,
    stuff0 INTEGER,
    stuff1 INTEGER,
    stuff2 INTEGER,
    stuff3 INTEGER,
    stuff4 INTEGER
);
INSERT INTO stuff_enemy (ID) VALUES (0), (1), (2), (3), (4), (5), (78), (100), (101), (102), (103), (104), (105), (178);

-- DecorationUsed: decorations already looked at, row = decoration index, column per slot
-- (DecorationDisplay inserts the rows).
CREATE TABLE DecorationUsed (
    ID INTEGER,
    Decoration0 INTEGER,
    Decoration1 INTEGER,
    Decoration2 INTEGER,
    Decoration3 INTEGER,
    Decoration4 INTEGER,
    Decoration5 INTEGER,
    Decoration6 INTEGER,
    Decoration7 INTEGER
);
