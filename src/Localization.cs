/*
 * Supplies the game's interface and briefing texts as a key-to-text table chosen by the language
 * setting stored through DB.Language. Each call to Dictionary reads DB.Language and fills a fresh
 * dictionary with either Russian or English strings under the same key names, so callers look up
 * one key and get the text in the current language. Values are stored as object, so callers must
 * cast or convert them to string. No state is kept between calls: a language change takes effect
 * on the next call, and a table obtained earlier keeps its old texts.
 */
using UnityEngine;
using System.Collections.Generic;


public class Localization: MonoBehaviour {


    /// <summary>
    /// Returns a new dictionary on every call, so each call rebuilds every entry. Only the exact,
    /// case-sensitive codes RU and EN fill it. Any other language value, including one never set,
    /// yields an empty dictionary, and looking up a key in that with the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, object> Dictionary() {

        // Dictionary.Add throws ArgumentException for a key that is already present, so each key
        // may appear only once within a language branch.
        Dictionary<string, object> dictionary = new Dictionary<string, object>();

            // The two language checks are separate if statements rather than if-else. This is
            // harmless because one string cannot equal both codes. Any further language block has
            // to add every key that callers look up, or those lookups fail.
            if (DB.Language == "RU")
            {
                // Main menu button labels. The key Weapon maps to a resources label in both
                // languages, not to a weapon name.
                dictionary.Add("Play", "Начать");
                dictionary.Add("Profile", "Профиль");
                dictionary.Add("Weapon", "Ресурсы");
                dictionary.Add("Purchases", "Покупки");
                dictionary.Add("Settings", "Настройки");
                dictionary.Add("Exit", "Выход");

                // Message shown when a mission cannot start, naming both blocking conditions: too
                // little fuel and a damaged helicopter.
                dictionary.Add("InsufficientResourcesError", "У вас недостаточно топлива или вертолет имеет повреждения, Вы не можете начать миссиию. ");

                // Titles for each menu screen, keyed by the button key plus MenuTitle, so
                // Purchases pairs with PurchasesMenuTitle and Settings with SettingsMenuTitle.
                dictionary.Add("PlayMenuTitle", "Уровни");
                dictionary.Add("ProfileMenuTitle", "Профиль");
                dictionary.Add("WeaponMenuTitle", "Оружие/топливо/ремонт");
                dictionary.Add("PurchasesMenuTitle", "Магазин");
                dictionary.Add("SettingsMenuTitle", "Настройки");


                // Profile and in-mission labels. Pilot, Money and Sorties end in a colon, so a
                // value is meant to follow each of them on screen.
                dictionary.Add("Pilot", "Пилот:");
                dictionary.Add("Top", "Доска почета");
                dictionary.Add("Money", "Деньги:");
                dictionary.Add("Sorties", "Вылетов:");
                dictionary.Add("Mission", "Миссия");
                dictionary.Add("LoadMainMenuButton", "В ангар");
                dictionary.Add("Resume", "Продолжить");

                // Weapon menu
                dictionary.Add("Gun2А42", "Aвтоматическая 30-мм пушка 2А42");
                // Item names for the weapon menu. The keys share their leading names with the DB
                // properties and price fields for the same items, for example C8 with C8Bullets
                // and C8BulletsPrice, and Fuel with Fuel and FuelPrice.
                dictionary.Add("C8", "С-8 (80 мм) неуправляемая авиационная ракета");
                dictionary.Add("Vikhr", "«Вихрь» управляемые ракеты");
                dictionary.Add("Fuel", "Топливо");
                dictionary.Add("Health", "Состояние вертолета");

                // Tutorial overlay captions. Key casing differs: vikhrTut and c8Tut start in
                // lowercase, while Gun2А42Tut does not. Lookups are case-sensitive, so each key
                // must be written exactly as here.
                dictionary.Add("vikhrTut", "Пуск ракет Вихрь");
                dictionary.Add("c8Tut", "Пуск ракет C8");
                dictionary.Add("Gun2А42Tut", "Пушка 2А42");
                // Tut01 to Tut07 are numbered tutorial captions. Several values end with a
                // trailing space, which is kept as part of the text.
                dictionary.Add("Tut01", "Повороты вокруг оси");
                dictionary.Add("Tut02", "Радар/Камера");
                dictionary.Add("Tut03", "Увеличение оборотов");
                dictionary.Add("Tut04", "Уменьшение  оборотов");
                dictionary.Add("Tut05", "Основной руль управления ");
                dictionary.Add("Tut06", "Пауза ");
                dictionary.Add("Tut07", "Цель миссии ");

                //Instruction
                dictionary.Add("Instruction_01_Text", "Вы ознакомились с основными элементами управления. Также очень важно следить за основными показателями в кабине пилота. Для успешного полета Вам необходимо иметь ТОПЛИВО и ЗДОРОВЬЕ. Для ведения боя, Вам необходимо пополнять вооружение. Вы можете купить 460 патронов калибра 30 миллиметров, ракеты 'Вихрь' и ракеты 'С8'. Если топливо закончится, Вы потерпите крушение. Если вертолет  будет сильно поврежден, Вы потерпите крушение. Не забывайте ремонтировать вертолет и пополнять топливо. Все это можно Вы можете приобрести в ангаре, в разделе РЕСУРСЫ.  ");
                // Instruction_01_Text to Instruction_05_Text hold the text blocks of the starting
                // instruction. Next and CloseInstructions hold the button texts for moving on and
                // for closing.
                dictionary.Add("Instruction_02_Text", "Основные принципы пилотирования вертолета. ");
                dictionary.Add("Instruction_03_Text", "Используя руль, вы можете заставить вертолет лететь вперед, назад и крениться в стороны. ");
                dictionary.Add("Instruction_04_Text", "Используя стрелки Вы можете набрать обороты или понизить.  ");
                dictionary.Add("Instruction_05_Text", "Для взлета, плавно наберите обороты до 11-15%. Вертолет начнет набирать высоту. Наберите безопасную высоту и плавно сдвиньте руль вперед. Не спешите, научитесь чувствовать руль. Используя педали, покрутите вертолет вокруг своей оси.  ");
                dictionary.Add("Next", "Далее");
                dictionary.Add("CloseInstructions", "Понятно");

                //Missions 
                dictionary.Add("mission_1", "Приветствую, Пилот! Мы рады тому, что Вы с нами. Ваш вертолет готов. Для тренировки мы подготовили для Вас простое задание. Вам нужно взлететь и приземлиться в указанную точку. Вы сможете найти цель используя радар, также мы поместили туда сигнальную шашку. Летите на красный дым и приземлитесь возле него. Не спешите, насладитесь полетом. Удачи!");
                // Briefings use the keys mission_1 to mission_10, with no mission_0. A key built
                // from any other number is absent from the table, and the indexer throws for it.
                dictionary.Add("mission_2", "Настало время проявить себя и продемонстировать боевую мощь! На севере от нашей базы, террористы заняли жилые дома. Ваша задача заключается в  уничтожении вражеских обьектов, живой силы и автотранспорта. Будьте осторожны, вражеские стрелки представляют угрозу. Используете Ваше преимущество, исследуйте врага используя экран системы 'Шквал'. ");
                dictionary.Add("mission_3", "Поступило сообщение, о том что террористы захватили поселок к западу от нас. Враг не успокоится, пока не доберется до нас! Нам необходимо укрепить наши позиции. Отправляйтесь на задание и разнестите все в клочья! Враг хорошо укрепился, будьте осторожны.");
                dictionary.Add("mission_4", "К югу от нас, располагается нефтедобывающие вышки. Ваша задача, уничтожить вышки и близлежащие строения. Возможно территорию занял враг, не забудьте взять с собой пару ракет. ");
                dictionary.Add("mission_5", "Наша деятельность наносит серьезный ущерб врагу. Разведка докладывает о приближении вражеской техники, террористы перешли в атаку. Нельзя допустить опасное сближение, предотвратите атаку. От Вашего успеха зависят наши жизни! ");
                dictionary.Add("mission_6", "На нефтяное хранилище к юго-востоку напали террористы. Нападение на нас было отвлекающим маневром.  Эта важная стратегическая точка, нельзя допустить, чтобы враг получил доступ к запаса топлива. Уничтожте хранили и зачистите территорию от врага! Поступила информация о том что враг получил ракеты земля-воздух, это сильно усложнит вашу задачу! ");
                dictionary.Add("mission_7", "Наша разведка обнаружила укрепленные железобетонные бункеры. Цель отметили на вашем радаре. Такие цели очень сложно уничтожить, советуем Вам использовать ракеты 'Вихрь'. По нашим данным, бункеры данного классы способны выдержать одно прямое попадание ракеты и продолжить функционировать. Не забывайте о том что враг вооружился гранотометами. ");
                dictionary.Add("mission_8", "К нам поступила информация о том что террористы пытаются восстановить инфраструктуру. Если верить источнику, враг получил в свое распоряжение мошьное вооружение. Отправляйтесь на заданные координаты и установите источник угрозы. Советуем использовать экран системы 'Шквал' для дистанционного обследования. Ваша атака должна быть молниеносной и на высокой скорости. Удачи пилот!");
                dictionary.Add("mission_9", "Война - это не всегда стрельба. Командование впечатляно нашими успехами, для Вас новое задание! Нам нужно продемонстрировать силу и проявить дружелюбность. Отправляйтесь в небольшую деревушку на юго-западе. Вам нужно пролететь над деревней и посадить вертолет на главную площадь. Для Вас это простая работа!");
                dictionary.Add("mission_10", "Разведка доложила о готовящемся нападении! По нашим данным враг направил 2 автомобиля загруженных взрывчаткой к нашей базе. Незамедлительно перехватите автомобили и уничтожте! Если они доедут то цели, вся наша операция будет под угрозой! Защитите базу!");

                // Result messages for the end of a mission. The _n suffix is part of each key and
                // must be included in lookups.
                dictionary.Add("mission_success_n", "Вы успешно завершили миссию! Вернитесь на базу для получения нового задания.");
                dictionary.Add("mission_unsuccess_n", "Вы провалили задание, вертолет потерян.");

                // Shop message shown when the chosen resources cost more than the player's money
                // allows.
                dictionary.Add("not_have_enough_money", "У Вас не хватает денег для покупки выбранных ресурсов. Попробуйте выбрать меньше, или перейдите в магазин чтобы заработаь больше денег. ");
        }


        // Mirrors the Russian block key for key: every key added there appears here once, so
        // switching language never removes a key.
        if (DB.Language == "EN")
        {
            // English menu labels. Purchases shows Shop here, the same text as PurchasesMenuTitle.
            dictionary.Add("Play", "Play");
            dictionary.Add("Profile", "Profile");
            dictionary.Add("Weapon", "Resources");
            dictionary.Add("Purchases", "Shop");
            dictionary.Add("Settings", "Settings");
            dictionary.Add("Exit", "Exit");

            // Must match the Russian key exactly, so the message is still found after a language
            // switch.
            dictionary.Add("InsufficientResourcesError", "You do not have enough fuel or the helicopter has damage, you can not start a mission. ");

            dictionary.Add("PlayMenuTitle", "Levels");
            dictionary.Add("ProfileMenuTitle", "Profile");
            dictionary.Add("WeaponMenuTitle", "Weapons/Fuel/Repairs");
            dictionary.Add("PurchasesMenuTitle", "Shop");
            dictionary.Add("SettingsMenuTitle", "Settings");


            // Keeps the trailing colon of the Russian texts for Pilot, Money and Sorties.
            dictionary.Add("Pilot", "Pilot:");
            dictionary.Add("Top", "Leaderboard");
            dictionary.Add("Money", "Money:");
            dictionary.Add("Sorties", "Sorties:");
            dictionary.Add("Mission", "Mission");
            dictionary.Add("LoadMainMenuButton", "Hangar");
            dictionary.Add("Resume", "Resume");

            // Weapon menu
            dictionary.Add("Gun2А42", "Automatic 30 mm gun 2A42");
            dictionary.Add("C8", "C-8 (80 mm) unguided aircraft missile");
            dictionary.Add("Vikhr", "«Vikhr» guided missiles");
            dictionary.Add("Fuel", "Fuel");
            dictionary.Add("Health", "The state of the helicopter");

            // English tutorial captions under the same case-sensitive keys as the Russian ones.
            dictionary.Add("vikhrTut", "Start missiles Vikhr");
            dictionary.Add("c8Tut", "Start missiles C8");
            dictionary.Add("Gun2А42Tut", "Gun 2А42");
            dictionary.Add("Tut01", "Rotations about an axis");
            dictionary.Add("Tut02", "Radar/Camera");
            dictionary.Add("Tut03", "Increase speed");
            dictionary.Add("Tut04", "Decrease speed");
            dictionary.Add("Tut05", "The main steering wheel");
            dictionary.Add("Tut06", "Pause ");
            dictionary.Add("Tut07", "Purpose of the mission ");

            //Instruction
            dictionary.Add("Instruction_01_Text", "You are familiar with the basic controls. It is also very important to follow the main indicators in the cockpit. For a successful flight, you must have fuel and health. For combat, you have to replenish armaments. You can buy a 460 caliber 30 mm ammunition, missiles 'VIKHR' and missiles 'C8'. If the fuel is over, you wrecked. If the helicopter is badly damaged, you wrecked. Do not forget to repair the helicopter and replenish fuel. All this can be can be purchased in the hangar, in the resources section. ");
            // The instruction blocks keep the same five keys in English.
            dictionary.Add("Instruction_02_Text", "Basic principles of piloting the helicopter. ");
            dictionary.Add("Instruction_03_Text", "Using the wheel, you can get the helicopter to fly forwards, backwards and sideways lurch. ");
            dictionary.Add("Instruction_04_Text", "Using the arrow keys, you can speed dial or lower. ");
            dictionary.Add("Instruction_05_Text", "For takeoff, smoothly enter speed to 11-15%. The helicopter will begin to climb. Enter the clearance height and slide the wheel forward. Take your time to learn how to feel the steering wheel. Using the pedal, rotate the helicopter on its axis. ");
            dictionary.Add("Next", "Next");
            dictionary.Add("CloseInstructions", "Clear");


            //Missions 
            dictionary.Add("mission_1", "Greetings, pilot! We are pleased to have you with us. Your helicopter is ready. For training, we have prepared a simple task for you. You need to take off and land at a specified point. You will be able to find the target using radar, as we put the sword to the signal. Fly on the red smoke and landed near him. Take your time to enjoy the flight. Good luck!");
            // English briefings for the same mission_N keys. The numbers in these keys have no
            // leading zeros, unlike the Mission_01 style titles built in DB.BuildList.
            dictionary.Add("mission_2", "It is time to prove themselves and showcased the combat power! To the north of our base, the terrorists occupied homes. Your task is to destroy the enemy objects, manpower and vehicles. Be careful, enemy arrows represent a threat. Use your benefit, investigate the enemy using a display system 'Squall'.");
            dictionary.Add("mission_3", "It was reported that the terrorists seized the village to the west of us. The enemy will not rest until it gets to us! We need to strengthen our position. Go on a mission, and smash all to pieces! The enemy is well appreciated, be careful.");
            dictionary.Add("mission_4", "To the south of us is oil production rigs. Your task is to destroy the tower and the surrounding buildings. Perhaps territory occupied enemy, do not forget to take a couple of missiles.");
            dictionary.Add("mission_5", "Our activities are causing serious damage to the enemy. Intelligence reports on the approaching enemy equipment, terrorists launched an attack. We can not allow dangerous proximity, prevent the attack. From your success depends on our lives!");
            dictionary.Add("mission_6", "On an oil storage facility in the south-east were attacked by terrorists. The attack on us was a red herring. This is an important strategic point, we can not allow the enemy gained access to the fuel supply. Destroy store and strip the territory of the enemy! Received information that the enemy got surface-to-air is greatly complicate your task!");
            dictionary.Add("mission_7", "Our intelligence found fortified reinforced concrete bunkers. The goal marked on your radar. These goals are very difficult to destroy, we advise you to use the 'Vikhr' missiles. According to our data, the bunkers of the classes are able to withstand a direct hit by one rocket and continue to function. Do not forget that the enemy is armed with a grenade launcher.");
            dictionary.Add("mission_8", "We have received information that the terrorists are trying to rebuild the infrastructure. According to the source, the enemy has at its disposal powerful to attend service. Go to the specified location and set the source of the threat. Use the 'Shkval' screen system for remote sensing. Your attack must be lightning fast and at high speed. Good luck pilot!");
            dictionary.Add("mission_9", "War - it's not always shooting. Command an impressive our achievements, a new job for you! We need to show the strength and show friendliness. Go to a small village in the south-west. You need to fly over the village and land the helicopter on the main square. For you it is an easy job!");
            dictionary.Add("mission_10", "Intelligence reported about the impending attack! According to our data the enemy sent 2 cars loaded with explosives in our database. Promptly intercept and destroy cars! If they will reach the goal of our entire operation is under threat! Protect your base!");
            dictionary.Add("mission_success_n", "You have successfully completed the mission! Go back to the base for a new job.");
            dictionary.Add("mission_unsuccess_n", "You failed the mission! ");
            // Last entry of the English branch; the Russian branch ends with the same key.
            dictionary.Add("not_have_enough_money", "You do not have enough money for the purchase of selected resources. Try to select less or go to the store to make more money.");

        }

        // The caller owns the returned dictionary. Because each call builds its own instance, a
        // caller may modify it without affecting later calls.
        return dictionary;
    }

}
