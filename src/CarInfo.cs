/*
 * Holds the data for one car. Each public constructor fixes the type (bonus, normal or bomb) and
 * fills only the fields that type uses; two private constructors set the shared fields.
 */
using UnityEngine;

public class CarInfo {

	public Car.Type carType;
    
    public int atualPos;
    
    public bool showFeedback;
    
    //Constructor for BonuCar
    public Level.Bonu.BonusKind bonuType;
    public bool boxOpened;
    
    //Constructor for BombCar
    public int bombCarSeconds;
    
    public Direction direction;
    
    public int spriteIndex;
    
    private CarInfo(Car.Type carType, Direction direction, bool showFeedback) {
        this.carType = carType;
        this.direction = direction;
        this.showFeedback = showFeedback;
    }
    
    private CarInfo(Car.Type carType, Direction direction, int spriteIndex, bool showFeedback) : this(carType, direction, showFeedback) {
        this.spriteIndex = spriteIndex;    
    }
    /// <summary>
    /// Bonus cars get Direction.ANY and leave spriteIndex at zero.
    /// </summary>
    public CarInfo(Level.Bonu.BonusKind bonuType, bool boxOpened, bool showFeedback) : this(Car.Type.BONUS, Direction.ANY, showFeedback) {
        this.bonuType = bonuType;
        this.boxOpened = boxOpened;
    }
    public CarInfo(Direction direction, int spriteIndex, bool showFeedback) : this(Car.Type.NORMAL, direction, spriteIndex, showFeedback) {}
    /// <summary>
    /// This differs from the normal-car constructor only by the extra int, so the argument count
    /// decides which type is built.
    /// </summary>
    public CarInfo(Direction direction, int bombCarSeconds, int spriteIndex, bool showFeedback) : this(Car.Type.BOMB_CAR, direction, spriteIndex, showFeedback) {
        this.bombCarSeconds = bombCarSeconds; 
    }
}
