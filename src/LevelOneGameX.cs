using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelOneGameX : MonoBehaviour
{
    public GameControllerLevelOne gameController;         //Публичная переменная, в нее мы кладем сам скрипт гейм контроллер.
    public GameObject[] hiddenObjectsInThisGame;          //Массив объектов предметов, который будут показываться в этой игре. 
    private List<string> keys;                            //лист в котором будем хранить ключи (английские)
    private string key;                                   //Вспомогательная переменная, в нее записываем данные из массива hiddenObjectsInThisGame, параметр hiddenObjectName
    private string value;                                 //Вспомогательная переменная, в нее записываем данные из массива hiddenObjectsInThisGame, параметр translatedWord
    private int pointsPerObject;                          //Количество очков, которые будут даваться игроку за найденный предмет
    private AnimatorStateInfo stateInfo;                  //Информация о состоянии анимации бинго 
    private Transform pivot;                              //Pivot для позиции бинго

    private void Start()                                  //в старте выполняем код один раз, обычно для инициализации
    {

        key = value = string.Empty;                       //задаем ключу и валуе пустые строки
        pointsPerObject = 10000;                          //задаем количество очков за найденный предмет
        // Each array slot is bound to a fixed LanguageManager word, so the inspector order of
        // hiddenObjectsInThisGame must match this list. The array needs at least 42 entries or
        // this line range throws.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.barrel;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.necklace;              //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.football;              //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.Clew;                  //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.Signpost;              //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.candyCane;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;                   //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.Lute;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflower;            //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.goblet;               //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.sneakers;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.bucket;               //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.SheepSticker;         //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballBat;          //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceSkates;            //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.Belt;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.snowflakeDecoration;  //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.clothesHanger;        //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.bunny;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.CoconutShake;         //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.dragonfly;            //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;               //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.phone;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;                  //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.train;                //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.Scooter;              //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.babyStroller;         //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushroom;             //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.MapleLeaf;            //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.speaker;              //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.TreeHO;               //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком
        hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.shoe;                 //в этом объекте в скрипте HiddenObject мы храним значением свойства объекта hiddenObjectName и задаем ему значения в соответстии с языком

        StartCoroutine(StartGame(gameController.startGameTime));//Запускаем корутину старта игры.
    }

    private IEnumerator StartGame(float startGameTime)                                        //Корутина старта игры
    {
        yield return new WaitForSeconds(startGameTime);                                       //ждем пару секунд
        Variables.startGame = true;                                                           //задаем свойству startGame значения true, включаем возможность находить предметы
        // All item colliders start disabled, so nothing can be tapped until EnableCollider
        // switches items back on below.
        for (var i = 0; i < hiddenObjectsInThisGame.Length; i++)                              //выполняем цикл, который перебирает все элементы массива
        {
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;            //блокируем коллайдеры предметов, чтобы на них нельзя было клкикнуть
        }

        //Определяем значение hiddenObjectsDictionary
        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
        //Заполняем hiddenObjectsDictionary через цикл, которого перебирает все предметов игры
        for (var i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            //Проверяет, если на устройстве выбран язык Тайский, переводим слово так, чтобы не было разрыва связи согласных и гласных
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

            //добавляем в словарь ключ, значение
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName,
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }

        // Shuffling before the keys are taken out is what makes the first N kept keys random.
        // Trimming always keeps the head of the list.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

        //Эта строка получает список ключей в английской транскрипции из словаря gameController.hiddenObjectsDictionary
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

        //if только если в списке NotRepeat есть предметы, будем очищать список Key от тех слов, которые есть списке NotRepeat
        if (GeneralSettings.keysToNotRepeatLevelOne.Count != 0)
        {
            //разворачиваем цикл, который перебирает все слова, которые есть в нашем списке keysToNotRepeat и удалем эти слова из списка keys
            foreach (string keysToClear in GeneralSettings.keysToNotRepeatLevelOne)
            {
                keys.Remove(keysToClear);
            }
        }

        //if только если список KeysToRepeatLevelOne не равен нулю, будем чистить список keys от слов, которые хранится в этом списке
        if (GeneralSettings.keysToRepeatLevelOne.Count != 0)
        {
            //разворачиваем цикл, который перебирает все слова, которые есть в нашем списке keysToRepeatLevelOne и удалем эти слова из списка keys
            foreach (string keysToClear in GeneralSettings.keysToRepeatLevelOne)
            {
                keys.Remove(keysToClear);
            }
        }

        if (GeneralSettings.gameNumberInLevel[0] == 1)
        {
            // In the first game only four fresh keys are kept. The carried-over list is appended
            // after trimming, so round one shows four fresh items plus whatever was carried over.
            for (var i = keys.Count - 1; i >= 4; i--)
            {
                keys.RemoveAt(i);
            }
        } //Удаляем из списка ключей лишние ключи, если выполняется условие gameNumberInLevelText == 1
        else
            // ReSharper disable once RedundantIfElseBlock
            if (GeneralSettings.gameNumberInLevel[0] == 2) //Проверяем, каков сейчас номер бонусной игры, повторялись ли слова
            {
                // With two words carried over from the previous game, fewer fresh keys are kept so
                // that fresh plus carried matches the target. Example: game 2 keeps 4 fresh + 2
                // carried = 6, which is the count Win waits for in game 2.
                if (GeneralSettings.keysToRepeatLevelOne.Count == 2)  //Проверяем, действительно ли они были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 4; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
                else if (GeneralSettings.keysToRepeatLevelOne.Count == 0)  //Проверяем, действительно ли они не были в предыдущей игре
                {
                    // With nothing carried over, the full target is taken from fresh keys: game 2
                    // keeps 6. A carried-over count other than 0 or 2 matches neither branch and
                    // leaves every remaining key in play.
                    for (var i = keys.Count - 1; i >= 6; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
            }
            else if (GeneralSettings.gameNumberInLevel[0] == 3) //Проверяем, каков сейчас номер бонусной игры, повторялись ли слова
            {
                // Game 3 targets 8 items: 6 fresh + 2 carried, or 8 fresh when nothing was
                // carried.
                if (GeneralSettings.keysToRepeatLevelOne.Count == 2)  //Проверяем, действительно ли они были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 6; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
                else if (GeneralSettings.keysToRepeatLevelOne.Count == 0)  //Проверяем, действительно ли они не были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 8; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
            }
            else if (GeneralSettings.gameNumberInLevel[0] == 4) //Проверяем, каков сейчас номер бонусной игры, повторялись ли слова
            {
                // Game 4 targets 10 items: 8 fresh + 2 carried, or 10 fresh when nothing was
                // carried.
                if (GeneralSettings.keysToRepeatLevelOne.Count == 2)  //Проверяем, действительно ли они были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 8; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
                else if (GeneralSettings.keysToRepeatLevelOne.Count == 0)  //Проверяем, действительно ли они не были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 10; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }
                }
            }
            else if (GeneralSettings.gameNumberInLevel[0] == 5) //Проверяем, каков сейчас номер бонусной игры, повторялись ли слова
            {
                // Game 5 targets 12 items: 10 fresh + 2 carried, or 12 fresh otherwise. From here
                // on the not-repeat list is reset, so earlier items become eligible again.
                if (GeneralSettings.keysToRepeatLevelOne.Count == 2)  //Проверяем, действительно ли они были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 10; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }

                    //После этого чистим отслеживаемый массив
                    GeneralSettings.keysToNotRepeatLevelOne = new List<string>();
                }
                else if (GeneralSettings.keysToRepeatLevelOne.Count == 0)  //Проверяем, действительно ли они не были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 12; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }

                    //После этого чистим отслеживаемый массив
                    GeneralSettings.keysToNotRepeatLevelOne = new List<string>();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[0] == 6) //Проверяем, каков сейчас номер бонусной игры, повторялись ли слова
            {
                // Game 6 uses the same 12-item target as game 5 and also resets the not-repeat
                // list. Game 6 is the last game number; SetWinParameters keeps it at 6, so every
                // later round uses this branch.
                if (GeneralSettings.keysToRepeatLevelOne.Count == 2)  //Проверяем, действительно ли они были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 10; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }

                    //После этого чистим отслеживаемый массив
                    GeneralSettings.keysToNotRepeatLevelOne = new List<string>();
                }
                else if (GeneralSettings.keysToRepeatLevelOne.Count == 0)  //Проверяем, действительно ли они не были в предыдущей игре
                {
                    for (var i = keys.Count - 1; i >= 12; i--)     //Удаляем все лишние объекты, которые не нужны, если выполняются верхние условия
                    {
                        keys.RemoveAt(i);
                    }

                    //После этого чистим отслеживаемый массив
                    GeneralSettings.keysToNotRepeatLevelOne = new List<string>();
                }
            }

        //Загоняем в список все слова, которые должны повториться
        foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelOne)
        {
            keys.Add(keyToRepeat);
        }
        //Здесь формируем список ключей, которых мы должны исключить
        var keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
        //Разворачиваем цикл, до тех пор, пока все лишние ключи не будут удалены
        foreach (var key in keysToRemove)
        {
            gameController.hiddenObjectsDictionary.Remove(key);
        }

        //Формируем список ключей, которые нам нужны
        keys = gameController.hiddenObjectsDictionary.Keys.ToList();

        //Записываем в текст в кнопках предметы из списка ключей
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        // Only four item buttons exist. At least four keys must remain here or the indexing
        // throws; the other keys are presumably shown later through ChangeObjectInList as items
        // are found.
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

        //Включаем коллайдер в центральной сцене
        for (var i = 0; i < 4; i++)
        {
            gameController.EnableCollider();
        }

        //Формируем список ключей, которые должны обязательно показаться в следующей бонусной игре
        List<string> keysHasToBe = new List<string>();
        // The first two displayed keys are carried into the next game. This is what makes
        // keysToRepeatLevelOne.Count equal 2 on every round after the first one that runs here.
        keysHasToBe.Add(keys[0]);
        keysHasToBe.Add(keys[1]);

        //Записываем сформированный список в отслеживаемый массив
        GeneralSettings.keysToRepeatLevelOne = keysHasToBe;

        //А теперь формируем список ключей, которые мы не хотим показывать в следующей бонусной игре
        var tempKeys = keys;
        //Разворачиваем цикл, который перебирает все слова для следующей бонусной игры и удаляет их из списка ключей
        foreach (var wordToRemove in GeneralSettings.keysToRepeatLevelOne)
        {
            tempKeys.Remove(wordToRemove);
        }

        //Разворачиваем цикл, который перебирает все слова, которые встречались в предыдущих играх и заносит их в отслеживаемый массив
        foreach (var wordToNotRepeat in tempKeys)
        {
            // Shown items that are not carried over are appended to the not-repeat list, which
            // keeps growing until game 5 or 6 resets it.
            GeneralSettings.keysToNotRepeatLevelOne.Add(wordToNotRepeat);
        }
    }
    void Update()                                                         //в обновлении выполняем функции, которые должны выполняться постоянно
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();                                          //проверяем, нашел ли игрок спрятанный предмет
            Win();                                                        //Проверяем, был ли Win
        }
    }

    //Устанавливаем значения для победы в разных играх
    private void Win()
    {
        if (GeneralSettings.gameNumberInLevel[0] == 1)
        {
            // The win thresholds here must match the item counts set up in StartGame: 4, 6, 8, 10,
            // 12, 12 for games 1 to 6.
            if (gameController.numberOfHiddenObjects == 4)
            {
                SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[0] == 2)
        {
            if (gameController.numberOfHiddenObjects == 6)
            {
                SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[0] == 3)
        {
            if (gameController.numberOfHiddenObjects == 8)
            {
                SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[0] == 4)
        {
            if (gameController.numberOfHiddenObjects == 10)
            {
                SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[0] == 5)
        {
            if (gameController.numberOfHiddenObjects == 12)
            {
                SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[0] == 6)
        {
            if (gameController.numberOfHiddenObjects == 12)
            {
                SetWinParameters();
            }
        }
    }


    //Устанавливаем параметры победы
    private void SetWinParameters()
    {
        // Clearing startGame first stops Update from calling Win again on later frames, so rewards
        // are added and saved only once per game.
        Variables.startGame = false;                                                          //выключаем возможность искать спрятанные предметы
        if (GeneralSettings.gameNumberInLevel[0] == 6)
        {
            //записываем в глобальную переменную значение следующей бонусной игры
            GeneralSettings.gameNumberInLevel[0] = 6;
        }
        else
        {
            //записываем в глобальную переменную значение следующей бонусной игры
            GeneralSettings.gameNumberInLevel[0]++;
        }
        // Coins and points are saved in memory and in PlayerPrefs together, with the already
        // advanced game number, so a restart resumes at the next game.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;      //Обновляем количество монет
        GeneralSettings.points[0] += gameController.pointsSum;                //устанавливаем количество очков, заработанных в результате игры
        PlayerPrefs.SetInt("levelOneGameNumber", GeneralSettings.gameNumberInLevel[0]);       //записываем данные в префы
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);                                   //записываем данные в префы
        PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.points[0]);                    //записываем данные в префы
        PlayerPrefs.Save();                                                                   //сохраняем префы

        StartCoroutine(CallFinishLevelHolder());                                              //запускаем корутину финиша
    }

    //Корутина финиша, сбрасывает комбо, открывает меню рекордов, вызывает функцию холдера, ждет конца анимации, после чего объект выключается.
    private IEnumerator CallFinishLevelHolder()
    {
        yield return new WaitForSeconds(1.1f);                                                //ждем пока закончатся фанфары
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);               //Открываем меню рекордов
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();                 //Вызывем функцию, которая запускает анимацию закрытия холдера.
        AnimatorStateInfo stateInfo;
        // The loop yields before each check so the menu Animator has one frame to enter its state;
        // this object is switched off only once that state reaches normalizedTime 1.
        do
        {
            yield return null;
            stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while(stateInfo.normalizedTime < 1f);
        gameObject.SetActive(false);//выключаем объект
    }

    //Ищем спрятанные объекты  
    private void FindHiddenObjects()
    {
        //Если на экране один палец и касание завершено или отменено, то выполняем определенные действия
        if (Input.touchCount == 1)
        {
            // A tap counts only when a single finger lifts or is cancelled, so drags and pinches
            // with two fingers never register as guesses.
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                //Проверяем, что сейчас не выполняется перемещение картинки и не выполняется зум
                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    //Формируем строку, которая будет возвращаться из функции
                    string result = gameController.RaycastFunct2D(Input.mousePosition);
                    //Если нажатие пришлось на бэкграунд, то засчитываем неправильный ответ
                    if (result.Equals("Background"))
                    {
                        gameController.WrongAnswer();
                    } //Если нажатие пришлось на кнопки, то выходим
                    else if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                    {
                        // Taps on buttons skip the item search; this return also skips ComboByTime
                        // for that frame.
                        return;
                    }//Если нажатие было не на задний фон и не на кнопки, то ищем необходимы предмет в том месте, где выполнялся запрос рейкаста
                    else
                    {
                        for (var i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {
                            //Если имя объекта совпадает с тем, которое вернулось с результата, то засчитываем найденный предмет
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                //Запускаем анимацию нажатия
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
                                //Устанавливаем бинго
                                SetBingo(result, hiddenObjectsInThisGame[i]);

                                //Данные для слова, по которому кликнули
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
                                gameController.numberOfHiddenObjects++;
                                gameController.AddScore(pointsPerObject);
                                key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
                                value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
                                gameController.ChangeObjectInList(key, value);

                                //Если был правильный ответ то сбрасываем количество неправильних ответов, заполняем комбо, стираем подсказку 
                                gameController.FillCombo();
                                gameController.ResetWrongAnswers();
                                gameController.DisableHint();
                            }
                        }
                    }
                }
            }
        }
        // ComboByTime runs every frame while the game is active, whether or not anything was
        // tapped.
        gameController.ComboByTime();//Вызываем функцию комбобайтайм, даже если ни один из объектов не был найден
    }

    //В зависимости от того, какое комбо на данный момент, устанавливает соответствующую анимацию на 2D graphic и записывает это в текст
    private void SetBingo(string result, GameObject hiddenObject)
    {

        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // Play with normalizedTime 0 restarts the bingo animation when it is already in that
        // state; a plain Play call alone would not restart it.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            //Вызываем опять состояние, которое хотим вызвать. Таким образом мы можем удачно перезапустить анимацию. 
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        //Вызываем состояние аниматора, устанавливаем позицию 2д графика в позицию pivot, записанного в префабе предмета
        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        // The Pivot child is optional; without it the bingo graphic is placed at the item's own
        // position.
        gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

        //Устанавливаем текст для множителя в зависимости от bool переменной
        if (gameController.combos.combo2x)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
